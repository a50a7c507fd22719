/*
 * Builds a tappable detail row for MAUI: an optional Font Awesome icon, a title with up to two
 * smaller lines below it, and an optional chevron, laid out in a grid inside a padded vertical
 * stack. The constructor fixes the columns and rows first, then places views by a running column
 * index, so the icon and chevron can span every text row. Child views are hidden from screen
 * readers, and the stack carries one combined description. Taps on the stack are passed on through
 * the Tapped event with the control as sender.
 */
using QuaroRix;
using Microsoft.Maui.Controls.Shapes;
using Color = Microsoft.Maui.Graphics.Color;

namespace QuaroRix.BelraZo
{
    public class TorreviaIconDetailtem : ContentView
    {
        public delegate void ButtonTapped(object sender, EventArgs e);
        public event ButtonTapped Tapped;


        FontAwesomeIconTextLabel img;
        TextLabel lbl;

        /// <summary>
        /// Chains to the full constructor with no third row.
        /// </summary>
        public TorreviaIconDetailtem(string faIcon, string lblText, bool showArrow, string? subTitle = null, bool addTappedEvent = true, LayoutSettings.IconTextLabelLayout faLabalLayout = LayoutSettings.IconTextLabelLayout.None, string? headerTextColor = null)
            : this(faIcon, lblText, showArrow, subTitle, null, addTappedEvent, faLabalLayout, headerTextColor)
        {
        }
        /// <summary>
        /// Grid.Add takes the column before the row, so irow is the running column. With an icon,
        /// the title goes to column 1 and the chevron to column 2; without one, the icon column is
        /// removed and they use columns 0 and 1.
        /// </summary>
        public TorreviaIconDetailtem(string faIcon, string lblText, bool showArrow, string? subTitle, string? thirdRow, bool addTappedEvent = true, LayoutSettings.IconTextLabelLayout faLabalLayout = LayoutSettings.IconTextLabelLayout.None, string? headerTextColor = null)
        {
            // Collects the visible texts in display order for the single accessibility description
            // set at the end.
            string textSem = "";

            int irow = 0;

            VerticalStackLayout absolutelayout = new VerticalStackLayout();
            absolutelayout.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

            img = LayoutSettings.getFontAwesomeIconsLabel(faLabalLayout != LayoutSettings.IconTextLabelLayout.None ? faLabalLayout : LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIcon, null);

            // Side columns are 1.5 times the icon font size, for example 30 units for a font size
            // of 20. The right column stays reserved even when no chevron is shown.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = (double)img.FontSize * 1.5 }, // Image
                    new ColumnDefinition { Width = GridLength.Star },  // Label
                    new ColumnDefinition { Width = (double)img.FontSize * 1.5 }  // Image
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto } // Eine Zeile
                }
            };

            if (string.IsNullOrEmpty(faIcon))
                grid.ColumnDefinitions.RemoveAt(0);

            // Rows are added before any view is placed, so the row count read for the icon and
            // chevron spans is already final.
            if (!string.IsNullOrEmpty(subTitle))
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            if (!string.IsNullOrEmpty(thirdRow))
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });


            grid.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

            //optionales 1. Icon, FA
            if (!string.IsNullOrEmpty(faIcon))
            {
                img.Text = faIcon;
                img.VerticalTextAlignment = TextAlignment.Center;
                img.HorizontalTextAlignment = TextAlignment.Start;
                AutomationProperties.SetIsInAccessibleTree(img, false);
                grid.Add(img, irow, 0);
                // Spanning all rows keeps the icon beside the whole text block.
                if (grid.RowDefinitions.Count > 1)
                    Grid.SetRowSpan(img, grid.RowDefinitions.Count);
                irow++;
            }

            //LAbel + erste Zeile
            lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailIconItem, null, false);
            lbl.Text = lblText;
            lbl.VerticalTextAlignment = TextAlignment.Center;
            if (!string.IsNullOrEmpty(headerTextColor))
            {
                // The color comes from a ThemeColor.Instance binding named by headerTextColor
                // rather than from a fixed value.
                lbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(headerTextColor));
            }

            AutomationProperties.SetIsInAccessibleTree(lbl, false);
            grid.Add(lbl, irow, 0);
            textSem = lbl.Text;

            //zweite Zeile, Kurztext oder dritte Zeile
            if (!string.IsNullOrEmpty(subTitle))
            {
                TextLabel lbl1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailIconItemSub, null, false);
                lbl1.Text = subTitle;
                lbl1.VerticalTextAlignment = TextAlignment.Center;
                AutomationProperties.SetIsInAccessibleTree(lbl1, false);
                // Each added text is joined with a single space, for example "Title Subtitle".
                textSem = textSem + " " + lbl1.Text;
                grid.Add(lbl1, irow, 1);
            }
            if (!string.IsNullOrEmpty(thirdRow))
            {
                TextLabel lbl2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailIconItemSub, null, false);
                lbl2.Text = thirdRow;
                lbl2.VerticalTextAlignment = TextAlignment.Center;
                AutomationProperties.SetIsInAccessibleTree(lbl2, false);
                textSem = textSem + " " + lbl2.Text;
                grid.Add(lbl2, irow, 2);
            }
            // Moves past the text column so the chevron lands in the last column.
            irow++;


            //Pfeil rechts
            if (showArrow)
            {
                FontAwesomeIconTextLabel imgarrow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow, null);
                imgarrow.Text = FontAwesome.FAChevronRight;
                imgarrow.VerticalOptions = LayoutOptions.Center;
                imgarrow.HorizontalOptions = LayoutOptions.End;
                imgarrow.VerticalTextAlignment = TextAlignment.Center;
                imgarrow.HorizontalTextAlignment = TextAlignment.End;
                AutomationProperties.SetIsInAccessibleTree(imgarrow, false);
                // Announces that the row opens something, because the chevron itself is hidden
                // from screen readers.
                textSem = textSem + " " + Texts.AppResourceTexts.sprclicktoopen;
                grid.Add(imgarrow, irow, 0);
                if (grid.RowDefinitions.Count > 1)
                    Grid.SetRowSpan(imgarrow, grid.RowDefinitions.Count);
                irow++;
            }

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                OnTapped(e);
            };
            absolutelayout.Children.Add(grid);
            AutomationProperties.SetIsInAccessibleTree(grid, false);
            // Only the outer stack is exposed, so a screen reader reads the row as one element.
            AutomationProperties.SetIsInAccessibleTree(absolutelayout, true);
            // The button suffix is appended without a separator, so any spacing must come from
            // that resource text.
            SemanticProperties.SetDescription(absolutelayout, textSem + Texts.AppResourceTexts.lblSchaltfläche);
            // Without the recognizer the row never raises Tapped, though it still shows a chevron
            // if one was requested.
            if (addTappedEvent)
            {
                absolutelayout.GestureRecognizers.Add(tapGestureRecognizer);
            }

            Content = absolutelayout;
        }

        // Die Methode, um das Ereignis auszulösen
        private void OnTapped(EventArgs e)
        {
            // With no subscribers, the tap is ignored.
            if (Tapped != null)
            {
                Tapped(this, e);
            }
        }

        /// <summary>
        /// Returns only the title, not the subtitle or the third line.
        /// </summary>
        public string GetTextLabel()
        {
            return lbl.Text;
        }
    }

}
