/*
 * Builds the content a kiosk line shows for one timeline step, plus the weather cards used to
 * display it. LoadTimelineItem turns the line's current timeline item into a fresh list of kiosk
 * items and a display time. For weather and list functions it first fetches data through the
 * shared HTTP connection. GetPancakeWeatherGrid builds a rounded, shadowed card for one day's
 * weather or for a row of two or three forecast days, and it calls GetTemperaturLayout for the
 * max/min row. LoadTimelineItem writes only to the KioskLine passed in, while the card builders
 * size themselves from the container and font size they receive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    public partial class kioskView : ViewContainer
    {
        /// <summary>
        /// Loads the element for each timeline item.
        /// </summary>
        /// <param name="line">Kiosk line holding the current timeline item.</param>
        private void LoadTimelineItem(KioskLine line)
        {
            // When the line has no current timeline item the method returns without touching
            // KioskItems, CurrentKioskItem or nextTimer.
            if (line.currentTimelineItem != null)
            {
                // The item's duration is the default display time; the fallback paths below
                // overwrite it with 1 when there is nothing to show.
                line.nextTimer = line.currentTimelineItem.duration;

                // A throwaway KachelGruppeItem is used only to map funktiontypid to a
                // Gem2GoFunktion through getFunktion, whose ToString() later names both the
                // requested endpoint and the Funktion stored on each kiosk item.
                jsonGmdKonfig.KachelGruppeItem kachelItem = new jsonGmdKonfig.KachelGruppeItem();
                kachelItem.funktiontypid = line.currentTimelineItem.funktiontypid;
                line.funktion = kachelItem.getFunktion;

                if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.wetter)
                {
                    // Result waits synchronously for the download task, so the calling thread
                    // blocks until the list arrives, and a faulted task surfaces here as an
                    // AggregateException.
                    var wetterList = instanceHttpConnection.getDataList<jsonWetterInfo>(kachelItem.getFunktion.ToString()).Result;
                    // If the weather list is null or empty, this branch assigns nothing, so the
                    // line keeps its previous KioskItems and CurrentKioskItem while nextTimer
                    // already holds the new duration.
                    if (wetterList != null && wetterList.Any())
                    {
                        // Every weather entry is converted and gathered into one list, which
                        // becomes the KioskWetter of a single kiosk item rather than one kiosk
                        // item per entry.
                        List<Sql.kioskWetterItem> kioskWetterList = new List<Sql.kioskWetterItem>();
                        foreach (var jsonWetterItem in wetterList)
                        {
                            Sql.kioskWetterItem newWetterItem = new Sql.kioskWetterItem();
                            newWetterItem.loadFromJson(instanceHttpConnection.Gnr, false, jsonWetterItem);
                            kioskWetterList.Add(newWetterItem);
                        }
                        List<Sql.kioskItem> newKioskItemList = new List<Sql.kioskItem>();
                        Sql.kioskItem kioskItem = new Sql.kioskItem();
                        kioskItem.KioskWetter = kioskWetterList;
                        kioskItem.Funktion = kachelItem.getFunktion.ToString();
                        kioskItem.ExitScreensaverKachelId = line.currentTimelineItem.exitScreensaverKachelId;
                        newKioskItemList.Add(kioskItem);
                        line.KioskItems = newKioskItemList;
                        line.CurrentKioskItem = line.KioskItems.FirstOrDefault();
                    }
                }
                else if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.externallink || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.laufschrift)
                {
                    // External links and scrolling text need no download: one kiosk item is built
                    // locally from a JSON object whose only field set is the timeline item's bez.
                    List<Sql.kioskItem> newKioskItemList = new List<Sql.kioskItem>();
                    jsonKioskItem jsonKioskItem = new jsonKioskItem() { bez = line.currentTimelineItem.bez };
                    Sql.kioskItem kioskItem = new Sql.kioskItem();
                    kioskItem.loadFromJson(instanceHttpConnection.Gnr, false, jsonKioskItem);
                    kioskItem.ExitScreensaverKachelId = line.currentTimelineItem.exitScreensaverKachelId;
                    newKioskItemList.Add(kioskItem);
                    line.KioskItems = newKioskItemList;
                    line.CurrentKioskItem = line.KioskItems.FirstOrDefault();
                }
                else
                {
                    // Query parameters for the list request; isslideshow and onrgnr are always
                    // sent, the others only when the timeline item sets them. Example: detailonr
                    // 0, onrgnr 5, typoonrs [3, 7] and typoonr 2 give isslideshow=true, onrgnr=5,
                    // typeids=3,7 and typ=2.
                    List<KeyValuePair<string, string>> parameterList = new List<KeyValuePair<string, string>>();
                    parameterList.Add(new KeyValuePair<string, string>("isslideshow", "true"));

                    if (line.currentTimelineItem.detailonr > 0)
                    {
                        parameterList.Add(new KeyValuePair<string, string>("detailonr", line.currentTimelineItem.detailonr.ToString()));
                    }
                    parameterList.Add(new KeyValuePair<string, string>("onrgnr", line.currentTimelineItem.onrgnr.ToString()));

                    // typeids is sent only for a non-null, non-empty typoonrs, and string.Join
                    // writes the ids comma-separated with no spaces.
                    if (line.currentTimelineItem.typoonrs != null && line.currentTimelineItem.typoonrs.Any())
                    {
                        parameterList.Add(new KeyValuePair<string, string>("typeids", string.Join(",", line.currentTimelineItem.typoonrs)));
                    }
                    if (line.currentTimelineItem.typoonr > 0)
                    {
                        parameterList.Add(new KeyValuePair<string, string>("typ", line.currentTimelineItem.typoonr.ToString()));
                    }

                    // Same synchronous wait as the weather request, with the parameter pairs
                    // passed as an array.
                    var KioskItemList = instanceHttpConnection.getDataList<jsonKioskItem>(kachelItem.getFunktion.ToString(), parameterList.ToArray()).Result;
                    //get x nr of entries without checking if the new array could have reduced entries, this is needed for filling the app with enough entries
                    if (line.currentTimelineItem.nrofentries > 0 && KioskItemList != null)
                    {
                        // A datumbis of DateTime.MinValue means no end date, so such entries
                        // always pass; others pass only while datumbis is later than the current
                        // UTC time. Take then keeps at most nrofentries, e.g. 10 fetched, 2
                        // expired and nrofentries 5 keep the first 5 of the 8 left.
                        KioskItemList = KioskItemList.Where(w => { return w.datumbis == DateTime.MinValue || (w.datumbis != DateTime.MinValue && w.datumbis > DateTime.UtcNow); })
                                .Take(line.currentTimelineItem.nrofentries).ToList();
                    }

                    // Items without foto, videourl or weburl are dropped only below, after Take,
                    // so the filtered list can be shorter than nrofentries or even empty.
                    if (KioskItemList != null && KioskItemList.Any())
                    {
                        List<Sql.kioskItem> newKioskItemList = new List<Sql.kioskItem>();
                        // Each remaining JSON entry becomes one kiosk item, in the order the
                        // server returned them.
                        foreach (var jsonKioskItem in KioskItemList)
                        {
                            //if we have an empty object don't add it to list
                            if (string.IsNullOrEmpty(jsonKioskItem.foto) && string.IsNullOrEmpty(jsonKioskItem.videourl) && string.IsNullOrEmpty(jsonKioskItem.weburl))
                            {
                                continue;
                            }

                            //do not show outdated content
                            if (jsonKioskItem.datumbis != DateTime.MinValue && jsonKioskItem.datumbis < DateTime.UtcNow)
                            {
                                // This repeats the date test above because that filter runs only
                                // when nrofentries is greater than 0; with nrofentries 0 the whole
                                // list reaches this loop unfiltered.
                                continue;
                            }

                            // Every item of one timeline entry gets the same function name,
                            // exitScreensaverKachelId and showImage flag from the timeline item.
                            Sql.kioskItem kioskItem = new Sql.kioskItem();
                            kioskItem.loadFromJson(instanceHttpConnection.Gnr, false, jsonKioskItem);
                            kioskItem.Funktion = kachelItem.getFunktion.ToString();
                            kioskItem.ExitScreensaverKachelId = line.currentTimelineItem.exitScreensaverKachelId;
                            kioskItem.ShowImage = line.currentTimelineItem.showImage;
                            newKioskItemList.Add(kioskItem);
                        }
                        // If every entry was skipped, one blank kiosk item stands in, and
                        // nextTimer 1 replaces the duration, matching the no-data branch below.
                        if (!newKioskItemList.Any())
                        {
                            newKioskItemList.Add(new Sql.kioskItem() { });
                            line.nextTimer = 1;
                        }
                        // The new list replaces the line's previous items as a whole, and
                        // CurrentKioskItem restarts at its first entry.
                        line.KioskItems = newKioskItemList;
                        line.CurrentKioskItem = line.KioskItems.FirstOrDefault();
                    }
                    //if we get no items, show an empty item for a short time
                    else
                    {
                        // Reached when the request returned null or nothing, or when the date
                        // filter and Take left no entries at all.
                        List<Sql.kioskItem> newKioskItemList = new List<Sql.kioskItem>();
                        newKioskItemList.Add(new Sql.kioskItem() { });
                        line.KioskItems = newKioskItemList;
                        line.CurrentKioskItem = line.KioskItems.FirstOrDefault();
                        line.nextTimer = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one centered horizontal row of four labels: high value, caret-up icon, low value,
        /// caret-down icon. The icons carry the max and min alt texts, and all four bind their text
        /// color to the BonusweltColor theme color.
        /// </summary>
        private StackLayout GetTemperaturLayout(int highTemp, int lowTemp, double sizeValue)
        {
            //Layout for temperatures
            StackLayout temperatureStack = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
            temperatureStack.Spacing = 13;
            TextLabel highTempLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            highTempLabel.FontSize = sizeValue;
            highTempLabel.HorizontalTextAlignment = TextAlignment.Start;
            highTempLabel.VerticalTextAlignment = TextAlignment.Center;
            // The integers are shown unformatted with a degree sign, e.g. highTemp 23 and lowTemp
            // -4 give 23° and -4°.
            highTempLabel.Text = highTemp.ToString() + "°";
            highTempLabel.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("BonusweltColor"));
            temperatureStack.Children.Add(highTempLabel);
            TextLabel maxTempLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            maxTempLabel.FontSize = sizeValue;
            maxTempLabel.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            maxTempLabel.HorizontalTextAlignment = TextAlignment.End;
            maxTempLabel.VerticalTextAlignment = TextAlignment.Center;
            maxTempLabel.Text = FontAwesome.FACaretUp;
            maxTempLabel.AltText = AppResourceTexts.lblMaxTemp;
            // Each icon sits close to its value with an eighth of ContentSpacingLeft, while the
            // low value gets half of it to set the two pairs apart. With ContentSpacingLeft 16
            // that is 2 and 8, added on top of the stack spacing of 13.
            maxTempLabel.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 8, 0, 0, 0);
            maxTempLabel.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("BonusweltColor"));
            temperatureStack.Children.Add(maxTempLabel);
            TextLabel tempLowLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            tempLowLabel.FontSize = sizeValue;
            tempLowLabel.HorizontalTextAlignment = TextAlignment.Start;
            tempLowLabel.VerticalTextAlignment = TextAlignment.Center;
            tempLowLabel.Text = lowTemp.ToString() + "°";
            tempLowLabel.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
            tempLowLabel.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("BonusweltColor"));
            temperatureStack.Children.Add(tempLowLabel);
            TextLabel minTempLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
            minTempLabel.FontSize = sizeValue;
            minTempLabel.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
            minTempLabel.HorizontalTextAlignment = TextAlignment.End;
            minTempLabel.VerticalTextAlignment = TextAlignment.Center;
            minTempLabel.Text = FontAwesome.FACaretDown;
            minTempLabel.AltText = AppResourceTexts.lblMinTemp;
            minTempLabel.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 8, 0, 0, 0);
            minTempLabel.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("BonusweltColor"));
            temperatureStack.Children.Add(minTempLabel);
            return temperatureStack;
        }

        /// <summary>
        /// Returns a SelveRo card with radius 5, a White theme background and a drop shadow,
        /// holding a three-column grid. With isForecast false it shows one day: summary and
        /// temperatures, icon, then wind and precipitation. With isForecast true it shows two or
        /// three days, each with an icon above its day name.
        /// </summary>
        SelveRo GetPancakeWeatherGrid
            (Sql.kioskWetterItem weatherDate, double fontSize, bool isForecast,
            AbsoluteLayout container,
            Sql.kioskWetterItem weatherDayTwo = null, Sql.kioskWetterItem weatherDayThree = null, bool isSplit = false,
            IEnumerable<Sql.kioskWetterItem> allSlots = null)
        {
            string themeColor = "BonusweltColor";

            // Icons are sized from the container height, e.g. a 1080-high container gives 54 by
            // 54. The container therefore needs a measured height, because MAUI reports Height as
            // -1 before layout.
            double iconSize = (double)container.Height * 0.05;

            //in split mode the height is lower then expected --> decrease the fontsize
            if (LayoutDimensions.Instance.isKioskLandscape & isSplit)
            {
                // Only a split landscape kiosk shrinks the text, e.g. 20 becomes 17. The & on two
                // bools gives the same result as &&, just without short-circuiting.
                fontSize *= 0.85;
            }

            // Padding follows the same split test: a uniform 0.5 % of the container height in
            // split landscape (1080 gives 5.4), otherwise 1 % of the container width (1920 gives
            // 19.2).
            SelveRo cardBorderStack = new SelveRo()
            {
                Radius = 5,
                Padding = LayoutDimensions.Instance.isKioskLandscape & isSplit ? (Thickness)(container.Height * 0.005) : new Thickness((double)container.Width * (weatherDayTwo == null ? 0.01 : 0.01)),
            };
            cardBorderStack.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            TorreviaDropShadow dropShadowFrame = new TorreviaDropShadow();
            dropShadowFrame.Opacity = 0.8f;
            cardBorderStack.Shadow = dropShadowFrame;
            Grid cardGrid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // All three columns share one star weight, so each gets a third of the width whatever
            // the 0.30 value is.
            cardGrid.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                //don't calculate columns as absolute 50/50 % of the width because if the calculation shifts 1px the items will no longer be in the horizontal center
                new ColumnDefinition() { Width = new GridLength((double)0.30, GridUnitType.Star)},
                new ColumnDefinition() { Width = new GridLength((double)0.30, GridUnitType.Star)},
                new ColumnDefinition() { Width = new GridLength((double)0.30, GridUnitType.Star)}
            };

            // The single-day grid sets no RowDefinitions, so it has one implicit row and its three
            // stacks sit side by side in columns 0 to 2.
            if (!isForecast)
            {
                //date, max/min Temp, icon, icon text
                StackLayout leftStack = new StackLayout() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.Start, Spacing = 4 };
                StackLayout dayTextStack = new StackLayout() { Spacing = 0, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.CenterAndExpand };
                TextLabel dayText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                dayText.HorizontalTextAlignment = TextAlignment.Start;
                dayText.VerticalTextAlignment = TextAlignment.Center;
                dayText.Text = weatherDate.Daytimetext;
                dayText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                dayText.FontSize = fontSize;
                dayTextStack.Children.Add(dayText);
                leftStack.Children.Add(dayTextStack);
                //temperatures
                leftStack.Children.Add(GetTemperaturLayout(weatherDate.Tempmaxc, weatherDate.Tempminc, fontSize));
                cardGrid.Add(leftStack, 0, 0);

                
                // GetWeatherIcon maps the entry's Wettername to the icon source, and
                // IsAnimationEnabled false keeps it from playing.
                Lottie localImage = new Lottie(GetWeatherIcon(weatherDate.Wettername))
                {
                    HeightRequest = iconSize,
                    WidthRequest = iconSize,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsAnimationEnabled = false
                };

                cardGrid.Add(localImage, 1, 0);


                StackLayout rightStack = new StackLayout() { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End };
                StackLayout windTextStack = new StackLayout() { Spacing = 0, Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand };
                TextLabel windText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                windText.HorizontalTextAlignment = TextAlignment.End;
                windText.VerticalTextAlignment = TextAlignment.Center;
                // Wind is shown as the raw number plus km/h, e.g. 12 gives 12 km/h, and the alt
                // text adds the word Wind in front.
                windText.Text = weatherDate.Wind.ToString() + " km/h";
                windText.AltText = "Wind " + weatherDate.Wind.ToString() + " km/h";
                windText.FontSize = fontSize;
                windText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                windTextStack.Children.Add(windText);
                TextLabel windIconText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                windIconText.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
                windIconText.HorizontalTextAlignment = TextAlignment.End;
                windIconText.VerticalTextAlignment = TextAlignment.Center;
                windIconText.Text = FontAwesome.FAWind;
                windIconText.AltText = weatherDate.Winddirectionname;
                windIconText.FontSize = fontSize;
                // Setting WidthRequest to the font size gives the icon a fixed width that does not
                // depend on the glyph.
                windIconText.WidthRequest = windIconText.FontSize;
                windIconText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                windIconText.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
                windTextStack.Children.Add(windIconText);
                StackLayout precipitationTextStack = new StackLayout() { Spacing = 0, Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand };
                
                TextLabel precipitationText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                precipitationText.HorizontalTextAlignment = TextAlignment.End;
                precipitationText.VerticalTextAlignment = TextAlignment.Center;
                precipitationText.Text = weatherDate.Precipitation.ToString() + " mm";
                precipitationText.FontSize = fontSize;
                precipitationText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                precipitationTextStack.Children.Add(precipitationText);
                TextLabel precipitationIconText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                precipitationIconText.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;
                precipitationIconText.HorizontalTextAlignment = TextAlignment.End;
                precipitationIconText.VerticalTextAlignment = TextAlignment.Center;
                precipitationIconText.Text = FontAwesome.FATint;
                precipitationIconText.AltText = weatherDate.Precipitationtext;
                precipitationIconText.FontSize = fontSize;
                // Uses the wind icon's font size, which equals fontSize, so the drop icon gets the
                // same width as the wind icon. Its right padding of a quarter of that size adds a
                // small gap on its right.
                precipitationIconText.WidthRequest = windIconText.FontSize;
                precipitationIconText.Margin = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, 0, 0);
                precipitationIconText.Padding = new Thickness(0, 0, windIconText.FontSize * 0.25, 0);
                precipitationIconText.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                precipitationTextStack.Children.Add(precipitationIconText);
                rightStack.Children.Add(windTextStack);
                rightStack.Children.Add(precipitationTextStack);

                cardGrid.Add(rightStack, 2, 0);

            }
            else
            {
                //day name, icon
                var slot1 = PickIconSlotFor(weatherDate.Datum, allSlots) ?? weatherDate;
                // PickIconSlotFor may supply another entry from allSlots for this day's icon; when
                // it returns null, the day's own entry and Wettername are used. The day name below
                // always comes from the day entry itself.
                Lottie localImage = new Lottie(GetWeatherIcon(slot1.Wettername))
                {
                    HeightRequest = iconSize,
                    WidthRequest = iconSize,
                    IsAnimationEnabled = false
                };
                TextLabel dayLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                dayLabel.Text = weatherDate.Dayname;
                dayLabel.FontSize = fontSize;
                dayLabel.HorizontalTextAlignment = TextAlignment.Center;
                dayLabel.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                // weatherDayTwo is dereferenced without a null check, so a forecast card needs a
                // second day; only the third day is optional.
                var slot2 = PickIconSlotFor(weatherDayTwo.Datum, allSlots) ?? weatherDayTwo;
                Lottie localImage2 = new Lottie(GetWeatherIcon(slot2.Wettername))
                {
                    HeightRequest = iconSize,
                    WidthRequest = iconSize,
                    IsAnimationEnabled = false
                };
                TextLabel dayLabel2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                dayLabel2.Text = weatherDayTwo.Dayname;
                dayLabel2.FontSize = fontSize;
                dayLabel2.HorizontalTextAlignment = TextAlignment.Center;
                dayLabel2.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                // These stay null when no third day is given, which the placement below checks
                // before adding anything to column 2.
                Lottie localImage3 = null;
                TextLabel dayLabel3 = null;
                if (weatherDayThree != null)
                {
                    var slot3 = PickIconSlotFor(weatherDayThree.Datum, allSlots) ?? weatherDayThree;
                    localImage3 = new Lottie(GetWeatherIcon(slot3.Wettername))
                    {
                        HeightRequest = iconSize,
                        WidthRequest = iconSize,
                        IsAnimationEnabled = false
                    };
                    dayLabel3 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                    dayLabel3.Text = weatherDayThree.Dayname;
                    dayLabel3.FontSize = fontSize;
                    dayLabel3.HorizontalTextAlignment = TextAlignment.Center;
                    dayLabel3.SetBinding(TextLabel.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(themeColor));
                }
                // Two equal star rows put the icons in row 0 and the day names in row 1. A missing
                // third day leaves column 2 empty, so the first two days keep the same width as in
                // a three-day card.
                cardGrid.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() { Height = new GridLength((double)0.5, GridUnitType.Star)},
                    new RowDefinition() { Height = new GridLength((double)0.5, GridUnitType.Star)}
                };
                cardGrid.Add(localImage, 0, 0);
                cardGrid.Add(dayLabel, 0, 1);
                cardGrid.Add(localImage2, 1, 0);
                cardGrid.Add(dayLabel2, 1, 1);
                if (localImage3 != null)
                {
                    cardGrid.Add(localImage3, 2, 0);
                    cardGrid.Add(dayLabel3, 2, 1);
                }
            }
            // The container is used here only for sizing; the card is not added to it, and the
            // caller decides where the returned card goes.
            cardBorderStack.Content = cardGrid;

            return cardBorderStack;
        }
    }
}
