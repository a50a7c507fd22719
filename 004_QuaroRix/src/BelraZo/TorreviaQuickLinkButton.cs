/*
 * Builds a tappable bordered row with a leading icon, a single-line truncated label and a trailing
 * chevron. When tapped, it raises SelectedItem with the item passed to the constructor. The tap
 * recognizer carries that item as its command parameter, and OnSelectedItem forwards it to
 * subscribers.
 */
using System;
using QuaroRix.Events;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.BelraZo
{
    public class TorreviaQuickLinkButton : ContentView
    {
        /// <summary>
        /// Subscribers receive the button as sender and the constructor's item in SelectedObject.
        /// </summary>
        public delegate void Selected(object sender, ObjectEventArgs e);
        public event Selected SelectedItem;

        TextLabel lbl;

        public TorreviaQuickLinkButton(string text, string faIcon, Object item, double textWidth)
        {

            // Rounded outline whose corner radius scales with reduzeFaktor; its stroke colour is
            // bound to ThemeColor.ColorOutlineStroke.
            SelveRo main = new SelveRo
            {
                Radius = (CornerRadius)(8 * LayoutDimensions.Instance.reduzeFaktor),
                Thickness = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            main.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));

            TapGestureRecognizer tChange = new TapGestureRecognizer();
            tChange.CommandParameter = item;
            // A null item means no event is raised, so a button built with a null item does
            // nothing on tap.
            tChange.Tapped += (s, e) => { if (e.Parameter != null) { OnSelectedItem(new ObjectEventArgs { SelectedObject = e.Parameter }); } };

            FontAwesomeIconTextLabel lblLeft = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon);
            FontAwesomeIconTextLabel lblRight = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon);
            // Icon columns are sized from the icon font size, 1.5 times for the left and 1.1 times
            // for the right; the middle column's width is fixed below from textWidth.
            Grid grd = new Grid()
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition{ Width = lblLeft.FontSize * 1.5 },
                    new ColumnDefinition{ Width = GridLength.Star },
                    new ColumnDefinition{ Width = lblRight.FontSize * 1.1 }
                },
                RowDefinitions =
                {
                    new RowDefinition {Height = GridLength.Auto},
                },
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
            };
            grd.VerticalOptions = LayoutOptions.Center;
            grd.Padding = new Thickness(
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3) * 2);
            // The label column gets a fixed width: the remaining space after padding, both icon
            // columns and the two column gaps. Example: textWidth 200, padding 24, icons 24 and
            // 17.6, spacing 4 leaves 200 - 24 - 24 - 17.6 - 8 = 126.4. A small textWidth gives
            // the label column zero width.
            grd.ColumnDefinitions[1].Width = Math.Max(0, textWidth - grd.Padding.HorizontalThickness - grd.ColumnDefinitions[0].Width.Value - grd.ColumnDefinitions[2].Width.Value
                - 2 * grd.ColumnSpacing);


            lblLeft.Text = faIcon;
            lblLeft.HorizontalTextAlignment = TextAlignment.Start;

            grd.Add(lblLeft, 0, 0);

            lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelQuicklinkButton);
            lbl.Text = text;
            // One line with tail truncation keeps long link texts inside the fixed-width middle
            // column.
            lbl.MaxLines = 1;
            lbl.LineBreakMode = LineBreakMode.TailTruncation;
            lbl.HorizontalTextAlignment = TextAlignment.Start;

            grd.Add(lbl, 1, 0);

            lblRight.Text = FontAwesome.FAChevronRight;
            lblRight.HorizontalTextAlignment = TextAlignment.End;

            grd.Add(lblRight, 2, 0);

            // The recognizer sits on the border, so a tap anywhere in the row, icons included,
            // selects the item.
            main.GestureRecognizers.Add(tChange);
            main.Content = grd;

            Content = main;

        }

        void OnSelectedItem(ObjectEventArgs e)
        {
            // Nothing is raised when no handler is subscribed.
            if (SelectedItem != null)
            {
                SelectedItem(this, e);
            }
        }
    }
}
