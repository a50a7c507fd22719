/*
 * Turns a bound jalravoScanItem into a status row: its result text beside a progress bar that
 * shows the allowed share, both coloured via the ThemeColor property the item names. Convert
 * always returns a VerticalStackLayout. It is empty for null or any other type; otherwise it holds
 * the row built by GetStatusInfo. Clicked is raised only through OnTapped.
 */
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using System;
using System.Globalization;

namespace QuaroRix.Converters
{
    public class JalravoListResultConverter : IValueConverter
    {
        public delegate void Tapped(object sender, EventArgs e);
        public event Tapped Clicked;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stack = new VerticalStackLayout() { HorizontalOptions = LayoutOptions.FillAndExpand };


            // Exact type comparison, so subclasses of jalravoScanItem are not shown.
            if (value != null && value.GetType() == typeof(jalravoScanItem))
            {
                var layoutGrid = new Grid() { RowSpacing = 0, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start };


                layoutGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });


                var jalravoItem = (jalravoScanItem)value;

                layoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                // Stays 0 when the item has no Measurement or no SmartscanAnalysis, which
                // GetStatusInfo shows as a full bar.
                int percentageNotAllowed = 0;
                if (jalravoItem.Measurement != null && jalravoItem.Measurement.SmartscanAnalysis != null)
                {
                    percentageNotAllowed = jalravoItem.Measurement.SmartscanAnalysis.PercentageNotAllowed;
                }


                stack.Children.Add(GetStatusInfo(percentageNotAllowed, jalravoItem));
            }

            return stack;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// The allowed share is 100 minus percentageNotAllowed, clamped only at 0. For example, 25
        /// gives a bar at 0.75 and 130 gives an empty bar.
        /// </summary>
        public Grid GetStatusInfo(int percentageNotAllowed, jalravoScanItem item)
        {
            // One line with tail truncation keeps a long result text on a single row beside the
            // bar.
            var layoutLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
            layoutLabel.MaxLines = 1;
            layoutLabel.LineBreakMode = LineBreakMode.TailTruncation;


            int percentageAllowed = 100 - percentageNotAllowed;

            if (percentageAllowed < 0)
            {
                percentageAllowed = 0;
            }

            // The bar height comes from the label font, so a font size of 15 gives 12 after
            // truncation. Its width is a fifth of the current container width.
            TorreviaProgressBar progressBar = new TorreviaProgressBar((int)(layoutLabel.FontSize * 0.8), true);
            progressBar.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.2);
            // Bar and label colours are bound through ThemeColor.Instance.GetBinding using the
            // property name in item.ResultColor, not set as fixed values.
            progressBar.progressBar.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(item.ResultColor));
            progressBar.Progress = percentageAllowed / 100d;

            layoutLabel.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(item.ResultColor));
            layoutLabel.Text = item.ResultText;

            // The label keeps its natural width in column 0 and the bar fills the remaining width
            // in column 1.
            var layout = new Grid() {
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            layout.Add(layoutLabel,0 ,0);
            layout.Add(progressBar, 1, 0);

            return layout;
        }

        /// <summary>
        /// With no subscribers, the null-conditional call does nothing.
        /// </summary>
        private void OnTapped(object sender, EventArgs e)
        {
            Clicked?.Invoke(sender, e);
        }


    }
}
