/*
 * Builds the row template for a feed entry in a list. Each row is a card with a green rounded
 * square holding an icon glyph, a title and a subtitle beside it, and a link line with an arrow
 * along the bottom. The shown pieces bind to the item properties Image, HasImage, Title, SubTitle,
 * SubTitleVisible and LinkText. Tapping anywhere on the card calls OnTapped with a
 * LoadContentEventArgs for the muellkalenderstrassenlist function.
 */
using System.Linq;
using Microsoft.Maui.Controls;
using ZXing;
using ZXing.Net.Maui;
using System.Xml.Serialization;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Converters;
using Microsoft.Maui.Layouts;
using static QuaroRix.TextLabel;
using Syncfusion.Maui.Scheduler;
using Plugin.NFC;
using System.Runtime.CompilerServices;
using QuaroRix.Events;
using DevExpress.Maui.Charts;
using static QuaroRix.LayoutSettings;
using static QuaroRix.LayoutSettings.LabelLayout;
using QuaroRix.BelraZo;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {

        /// <summary>
        /// Only PreferedWidth is read here. It sets the side length of the square icon area and
        /// derives the icon font size.
        /// </summary>
        public ImageSourceValueConverter imageSrcConverterBasicFoto { get; } = new();


        #region Feed

        /// <summary>
        /// The factory lambda runs once per realized item, so every row gets its own control tree.
        /// Bindings without an explicit source resolve against that row's BindingContext.
        /// </summary>
        public DataTemplate NoEntryKalender()
        {

            return new DataTemplate(() =>
            {
                // The layout is a 2x2 grid. Column 0 is Auto so it fits the icon square, and
                // column 1 takes the rest for text. Row 0 holds icon and text, and the Auto row 1
                // holds the link line, which spans both columns.
                Grid mainGrid = new Grid
                {
                    RowSpacing = 0,
                    Padding = new Thickness
                        (LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)),
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                // The background comes from a binding supplied by ThemeColor.Instance rather than
                // a fixed color, so it follows whatever that binding source provides.
                mainGrid.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                var imageBorder = new SelveRo();

                var headline = LayoutSettings.getLayoutLabel(LabelLayout.LabelHeaderFeedKalender, null, false);

                // Two equal star rows: the headline goes in row 0 and the subtitle in row 1.
                var contentGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Star }
                    },
                };

               // A single-cell wrapper that places the bordered icon in column 0 of the main grid.
               var imageOuterGrid = new Grid
               {
                   RowSpacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
                   ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                   ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                   RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Star }
                    }
               };

               // A square container, PreferedWidth on each side, in which the icon label is
               // positioned.
               var customContainer = new AbsoluteLayout
               {
                   WidthRequest = imageSrcConverterBasicFoto.PreferedWidth,
                   HeightRequest = imageSrcConverterBasicFoto.PreferedWidth,
               };

               var iconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidListIcon, null);
               iconLabel.WidthRequest = imageSrcConverterBasicFoto.PreferedWidth;
               iconLabel.HeightRequest = imageSrcConverterBasicFoto.PreferedWidth;
               iconLabel.VerticalOptions = LayoutOptions.Center;
               iconLabel.HorizontalOptions = LayoutOptions.Center;
               iconLabel.HorizontalTextAlignment = TextAlignment.Center;
               iconLabel.VerticalTextAlignment = TextAlignment.Center;
                // Font size is 40% of the square's side, truncated to int. For example,
                // PreferedWidth 60 gives 24.
                iconLabel.FontSize = (int)(imageSrcConverterBasicFoto.PreferedWidth * 0.4 );
                iconLabel.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
               AbsoluteLayout.SetLayoutBounds(iconLabel,new Rect(0.5, 0.5, -1, -1)); // x, y zeigt das Zentrum -1,-1 zeigt die Höhe
               // Only the position is proportional, so the -1 width and height are taken as
               // absolute values. AbsoluteLayout reads -1 as AutoSize, so the label sizes itself
               // from its own width and height requests.
               AbsoluteLayout.SetLayoutFlags(iconLabel, AbsoluteLayoutFlags.PositionProportional);
               // The icon is text: the item's Image value is shown as a glyph in the label's icon
               // font, not loaded as a picture.
               iconLabel.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("Image", BindingMode.Default,null,null));
               // Both the label and the border around it (see the matching binding below) are tied
               // to HasImage, so the whole icon area disappears for items without an image.
               iconLabel.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new Binding("HasImage", BindingMode.Default, null, null));
               customContainer.Children.Add(iconLabel);
               // A corner radius of 8 is scaled by the global reduction factor so it shrinks along
               // with the other layout measures.
               imageBorder.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
                imageBorder.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
                imageBorder.Content = customContainer;
                imageBorder.WidthRequest = imageSrcConverterBasicFoto.PreferedWidth;
                imageBorder.HeightRequest = imageSrcConverterBasicFoto.PreferedWidth;
                // The explicit width and height requests set above still give the preferred square
                // size, even with Fill options.
                imageBorder.VerticalOptions = LayoutOptions.FillAndExpand;
                imageBorder.HorizontalOptions = LayoutOptions.FillAndExpand;
                imageBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGreen"));
                imageBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new Binding("HasImage", BindingMode.Default, null, null));
                imageOuterGrid.Add(imageBorder, 0, 0);
                mainGrid.Add(imageOuterGrid, 0, 0);

                headline.LineBreakMode = LineBreakMode.TailTruncation;
                // The title may take at most two lines, and longer text is cut off with a trailing
                // ellipsis.
                headline.MaxLines = 2;
                headline.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("Title", BindingMode.Default,null,null));
                headline.VerticalTextAlignment = TextAlignment.Center;
                headline.VerticalOptions = LayoutOptions.Center;
                contentGrid.Add(headline, 0, 0);

                // The subtitle uses the base template subtitle style and sits in the second row of
                // the text grid.
                TextLabel abholung = LayoutSettings.getLayoutLabel(LabelLayout.LabelSubTitleBaseTemplate, null, false);
                abholung.MaxLines = 2;
                abholung.LineBreakMode = LineBreakMode.TailTruncation;
                abholung.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("SubTitle", BindingMode.Default, null, null));
                // SubTitleVisible hides the subtitle independently of whether SubTitle has text.
                abholung.SetBinding(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new Binding("SubTitleVisible", BindingMode.Default, null, null));
                abholung.VerticalTextAlignment = TextAlignment.Start;
                abholung.VerticalOptions = LayoutOptions.Start;
                contentGrid.Add(abholung, 0, 1);

                // The text block goes in column 1, next to the icon, in the first row.
                mainGrid.Add(contentGrid, 1, 0);

                // Link
                Grid linkGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                    VerticalOptions = LayoutOptions.End,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                // The arrow label is created before the link text because its FontSize is copied
                // to the link text below. Reordering these lines would drop that match.
                var link = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
                link.CustomFont = FontStyle.FontAwesomeRegular;

                var linkText = LayoutSettings.getLayoutLabel(LabelLayout.LabelHeaderFeedKalender, null, false);
                linkText.CustomFont = FontStyle.PoppinsRegular;
                linkText.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, new Binding("LinkText", BindingMode.Default, null, null));
                // Keeps the link text the same size as the arrow glyph.
                linkText.FontSize = link.FontSize;
                linkText.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                linkText.VerticalOptions = LayoutOptions.Center;
                linkText.VerticalTextAlignment = TextAlignment.Center;
                linkText.HorizontalOptions = LayoutOptions.End;
                linkText.HorizontalTextAlignment = TextAlignment.End;
                // The link text and the arrow are both removed from the accessibility tree. They
                // are decoration of the tappable card, and the tap is registered on the whole main
                // grid.
                AutomationProperties.SetIsInAccessibleTree(linkText, false);
                linkGrid.Add(linkText, 0, 0);

                // This fixed right-arrow glyph replaces whatever text the icon-label factory
                // assigned.
                link.Text = FontAwesome.FAArrowRight;
                link.SetBinding(Microsoft.Maui.Controls.Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                link.VerticalOptions = LayoutOptions.Center;
                link.VerticalTextAlignment = TextAlignment.Center;
                link.HorizontalOptions = LayoutOptions.End;
                link.HorizontalTextAlignment = TextAlignment.End;
                AutomationProperties.SetIsInAccessibleTree(link, false);
                linkGrid.Add(link, 1, 0);
                mainGrid.Add(linkGrid, 0, 1);
                // Spanning both columns lets the end-aligned text and arrow sit at the card's
                // right edge, under the text column, instead of inside the narrow icon column.
                Grid.SetColumnSpan(linkGrid, 2);

                // Add Tap
                TapGestureRecognizer tap = new TapGestureRecognizer();
                // A new event args object is built on each tap. The menu lookup also runs at tap
                // time, so it sees the current contents of Tools.instanceMenuItems.
                tap.Tapped += (s, e) =>
                {
                    // FirstOrDefault takes the first menu item whose KachelFunktion matches. If
                    // none matches, SourceItemData is null and OnTapped receives it that way.
                    OnTapped(s, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist,  SourceItemData = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist)  });
                };
                // The recognizer sits on the root grid, so a tap on any part of the card triggers
                // navigation.
                mainGrid.GestureRecognizers.Add(tap);

                // The main grid is the root view of each generated row.
                return mainGrid;
            });
        }

        #endregion
    }

}
