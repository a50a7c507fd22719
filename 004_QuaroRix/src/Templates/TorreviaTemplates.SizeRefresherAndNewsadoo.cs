/*
 * Builds the organizer row for item templates and, on iOS only, forces a layout refresh once an
 * image gets its size. AddNewsadooOrganizer returns a grid with a two-line label on the left and a
 * rounded logo on the right, both driven by bindings to the item's binding context. The logo is
 * sized and converted through the shared imageSrcConverterNewsadoo. Tapping the logo raises
 * OnTapped with a Web action that carries the item's NewsadooOrganizationLogoUrl.
 */
using CommunityToolkit.Maui.Views;
using DevExpress.Maui.CollectionView;
using QuaroRix.Converters;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using System;
using System.Runtime.CompilerServices;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.ImageEditor;

namespace QuaroRix.Templates {
    public partial class TorreviaTemplates {

        /// <summary>
        /// Created once per template instance. Its PreferedWidth and PreferedHeight size every
        /// logo, and it converts the bound logo value into an image source.
        /// </summary>
        public ImageSourceValueConverter imageSrcConverterNewsadoo { get; } = new ImageSourceValueConverter(BrandingProvider.newsad00OranizationSizes);

        private void AddSizeRefresher(VerticalStackLayout sl, CachedImageFF img) {
            // Newsadoo： workaround iOS only to let the ItemView (containing the TORREVIA Templates) refresh after Sizes have been applied
            if (DeviceInfo.Platform == DevicePlatform.iOS) {
                // The lambda captures both sl and img and runs on every property change of the
                // image, so it filters for Height itself.
                img.PropertyChanged += (s, e) => {
                    // The Height > 0 check skips the change to -1 or zero before the image has
                    // been measured, so the stack layout refreshes only once a real size exists.
                    if (e.PropertyName == VisualElement.HeightProperty.PropertyName && img.Height > 0) { 
                        sl.PlatformSizeChanged();
                    }
                };
            }
        }

        private Grid AddNewsadooOrganizer() {
            
            // The star column gives the label all the remaining width, and the auto column keeps
            // the logo at its requested size.
            Grid grd = new Grid() { RowSpacing = 0, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4) };
            grd.ColumnDefinitions = new ColumnDefinitionCollection() {
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto },
            };
            grd.RowDefinitions = new RowDefinitionCollection() {
                new RowDefinition { Height = GridLength.Auto },
            };

            // The label is capped at two lines, cut off at the end, and aligned right so it sits
            // against the logo.
            TextLabel tl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            tl.MaxLines = 2;
            tl.LineHeight = 1.3;
            tl.LineBreakMode = LineBreakMode.TailTruncation;
            tl.VerticalTextAlignment =  TextAlignment.Center;
            tl.HorizontalOptions = LayoutOptions.End;
            tl.Text = AppResourceTexts.lblNewsAdooOrganizer;
            grd.Add(tl, 0, 0);

            CachedImageFF imgLogo = new CachedImageFF() {
                Aspect = Aspect.Fill,
                WidthRequest = imageSrcConverterNewsadoo.PreferedWidth,
                HeightRequest = imageSrcConverterNewsadoo.PreferedHeight,
            };

            // The radius is half the preferred height. For example, a height of 40 gives a radius
            // of 20, which turns the short sides into full semicircles.
            RoundRectangleCachedImage Rimg =
                new RoundRectangleCachedImage(
                    imgLogo,
                    imageSrcConverterNewsadoo.PreferedHeight / 2,
                    false, null);


            imgLogo.SetBinding(CachedImageFF.CacheUrlSource, new Binding("NewsadooOrganizationLogo", BindingMode.OneWay, converter: imageSrcConverterNewsadoo));
            Rimg.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasNewsadooOrganizationLogo", BindingMode.OneWay));
            Rimg.TranslationX = -1;
            grd.Add(Rimg, 1, 0);

            // The whole grid is hidden as well, so the label never shows without a logo.
            grd.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasNewsadooOrganizationLogo", BindingMode.OneWay));

            TapGestureRecognizer tapOrganizer = new TapGestureRecognizer();
            // The "." path passes the item itself as e.Parameter.
            tapOrganizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));
            tapOrganizer.Tapped += (s, e) => {
                var cP = e.Parameter;
                if ( cP != null ) {
                    // Only exact type matches are handled. Other types, subclasses and empty URLs
                    // make a tap do nothing.
                    if (cP.GetType() == typeof(bonusPraemienItem)) {
                        bonusPraemienItem theBonusPraemienItem = cP as bonusPraemienItem;
                        if (!String.IsNullOrEmpty(theBonusPraemienItem.NewsadooOrganizationLogoUrl)) {
                            OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = theBonusPraemienItem.NewsadooOrganizationLogoUrl});
                        }
                    } else if (cP.GetType() == typeof(feedItem)) {
                        feedItem theFeedItem = cP as feedItem;
                        if (!String.IsNullOrEmpty(theFeedItem.NewsadooOrganizationLogoUrl)) {
                            OnTapped(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = theFeedItem.NewsadooOrganizationLogoUrl });
                        }
                    }
                }
            };

            // Only the logo reacts to taps, not the label.
            Rimg.GestureRecognizers.Add(tapOrganizer);

            return grd;
        }
    }
}
