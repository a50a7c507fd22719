/*
 * Shows the details of a route. loadDetailData fetches the route, fills itemData and sets POI
 * distances from the current GPS position when one is available. It then builds the page sections
 * in order: header, actions, HTML description, a collapsible details grid, an address block and a
 * POI tab. getOnMapClickData turns the same itemData into map pins plus a titled route line, and
 * DoSwitchContent opens a tapped POI in a generic view.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    public class routeDetailView : MasterDetailView
    {
        /// <summary>
        /// Set only outside kiosk mode and with location permission granted; while it is null, POI
        /// distances are not computed.
        /// </summary>
        App.GpsLocation gpsLocation;
        /// <summary>
        /// Filled only by loadDetailData; it stays null when the fetch returns no entry.
        /// </summary>
        routeItem itemData { get; set; }

        public routeDetailView() : base(false, null, true, false)
        {
        }

        public override bool CanShare()
        {
            return true;
        }

        public override mapViewData getOnMapClickData()
        {
            var mapData = new mapViewData();
            mapData.Pins = new List<mapViewDataPin>();
            // The route's own pin is added only when both coordinates are numbers, while POI pins
            // below are added without that check.
            if (!double.IsNaN(itemData.Latitude) && !double.IsNaN(itemData.Longitude))
            {
                mapData.Pins.Add(new mapViewDataPin { Latitude = itemData.Latitude, Longitude = itemData.Longitude, PinTitle = itemData.bez, PinFoto = itemData.foto, PinIcon = itemData.MapIcon, PinIconDesc = itemData.MapIconDesc });
            }
            if (itemData.pois != null)
            {
                foreach (var poi in itemData.pois)
                {
                    mapData.Pins.Add(new mapViewDataPin
                    {
                        Latitude = poi.Latitude,
                        Longitude = poi.Longitude,
                        PinTitle = poi.bez,
                        PinFoto = poi.foto,
                        PinIcon = poi.mapIcon,
                        PinIconDesc = poi.mapIconDesc,
                        ClickInfo = poi.text,
                        ClickActionData = new LoadContentEventArgs { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.poi, SourceItemData = poi, Target = LoadContentEventArgs.SwitchTarget.GenericView }
                    });
                }
            }
            // Only polygon points with both coordinates and a non-empty title go into the route,
            // so untitled points are dropped; every kept point carries the route's icon.
            mapData.Route = itemData.polygon
                .Where(pi => !double.IsNaN(pi.Latitude) && !double.IsNaN(pi.Longitude) && !string.IsNullOrEmpty(pi.Title))
                .Select(pi => new mapViewDataPin { PinTitle = pi.Title, Latitude = pi.Latitude, Longitude = pi.Longitude, PinIcon = itemData.MapIcon, PinIconDesc = itemData.MapIconDesc })
                .ToList();
            return mapData;
        }

        /// <summary>
        /// Handles only item taps. It casts the tapped item to itemBase and passes on this page's
        /// KachelPosition so the opened view keeps the tile context.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is ItemTappedEventArgs tapped)
            {
                OnSwitchContent(sender, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = fnkt, KachelPosition = _loaderData.KachelPosition, SourceItemData = (itemBase)tapped.Item });
            }
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // The exact type comparison ignores subclasses of poiItem.
            if (e is ItemTappedEventArgs tapped && tapped.Item.GetType() == typeof(poiItem))
            {
                DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.poi);
            }
        }

        string getDifficulty(int difficulty)
        {
            // Maps difficulty IDs 722 to 726 onto the very-easy to very-hard labels; any other
            // value is shown raw, e.g. 999 becomes "-(999)-".
            switch (difficulty)
            {
                case 722:
                    return AppResourceTexts.lblRouteSchwierigkeitSehrLeicht;
                case 723:
                    return AppResourceTexts.lblRouteSchwierigkeitLeicht;
                case 724:
                    return AppResourceTexts.lblRouteSchwierigkeitMittel;
                case 725:
                    return AppResourceTexts.lblRouteSchwierigkeitSchwer;
                case 726:
                    return AppResourceTexts.lblRouteSchwierigkeitSehrSchwer;
                default:
                    return "-(" + difficulty + ")-";
            }
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false, null))
            {
                gpsLocation = App.GetGpsLocation(false);
            }
            // .Result blocks until the fetch completes; the request carries the detail number and
            // its Gnr, and only the first returned entry is used.
            var list = connection.getDataList<jsonRouteListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())
            }).Result;
            // With no data, nothing is added and the page stays empty.
            if (list == null || list.Count <= 0)
                return;

            itemData = new routeItem();
            itemData.loadFromJson(connection.Gnr, false, list[0]);
            if (itemData.pois != null)
            {
                foreach (var poi in itemData.pois)
                {
                    // Distances are formatted with one decimal plus " km", e.g. 2.345 becomes "2.3
                    // km" (the decimal separator follows the current culture).
                    if (gpsLocation != null && !double.IsNaN(poi.Latitude) && !double.IsNaN(poi.Longitude))
                        poi.Distance = string.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, poi.Latitude, poi.Longitude));
                }
            }
            // Non-empty map icons from the list item that opened this page override the loaded
            // ones.
            if (data.SourceItem is routeItem sourceRoute && !string.IsNullOrEmpty(sourceRoute.MapIcon))
                itemData.MapIcon = sourceRoute.MapIcon;
            if (data.SourceItem is routeItem sourceRouteDesc && !string.IsNullOrEmpty(sourceRouteDesc.MapIconDesc))
                itemData.MapIconDesc = sourceRouteDesc.MapIconDesc;
            // The property is read only for its getter's effect; the value is discarded.
            _ = itemData.Ratings;

            LoadStartElements(itemData.Image, itemData.Title, null, !hasActionBarItems(), true, false, null, false, null, null);
            addActionsGrid(false);
            if (!string.IsNullOrEmpty(itemData.text))
            {
                var webView = new TorreviaWebView(false, false, true, null);
                webView.HtmlBodyContent = itemData.text;
                addContainer(MasterDetailView.ContainerType.FullWidth, webView, true, true, false);
            }

            // Appends an auto-height row with the label right-aligned in column 0 and the bold
            // value left-aligned in column 1; the new row's index is Count - 1 after adding.
            Action<Grid, string, string> addRow = (g, label, value) =>
            {
                g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                var lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText, null, false);
                lbl.Text = label;
                lbl.HorizontalTextAlignment = TextAlignment.End;
                g.Add(lbl, 0, g.RowDefinitions.Count - 1);
                lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold, null, false);
                lbl.Text = value;
                lbl.HorizontalTextAlignment = TextAlignment.Start;
                g.Add(lbl, 1, g.RowDefinitions.Count - 1);
            };

            var detailsGrid = new Grid { ColumnSpacing = 10, RowSpacing = 0 };
            // The label column takes half of the width left after the 10-unit column spacing and
            // the left and right content spacing, so labels end at the centre; e.g. 400 with 15 +
            // 15 spacing gives (400 - 10 - 30) / 2 = 180.
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (LayoutDimensions.Instance.appContainerWidth - 10 - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)) / 2 });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            if (!string.IsNullOrEmpty(itemData.startort))
                addRow(detailsGrid, AppResourceTexts.lblRouteStart, itemData.startort);
            if (!string.IsNullOrEmpty(itemData.destination))
                addRow(detailsGrid, AppResourceTexts.lblRouteEnde, itemData.destination);
            if (!string.IsNullOrEmpty(itemData.length))
                addRow(detailsGrid, AppResourceTexts.lblRouteLaenge, itemData.length + " km");
            if (!string.IsNullOrEmpty(itemData.time))
                addRow(detailsGrid, AppResourceTexts.lblRouteDauer, itemData.time + " h");
            if (!string.IsNullOrEmpty(itemData.highest))
                addRow(detailsGrid, AppResourceTexts.lblRouteHoechsterPunkt, itemData.highest + " m");
            if (!string.IsNullOrEmpty(itemData.lowest))
                addRow(detailsGrid, AppResourceTexts.lblRouteNiedrigsterPunkt, itemData.lowest + " m");
            // Numeric rows appear only for values above zero, so 0 % surfaces and unset difficulty
            // are hidden.
            if (itemData.difficulttypid > 0)
                addRow(detailsGrid, AppResourceTexts.lblRouteSchwierigkeitsgrad, getDifficulty(itemData.difficulttypid));
            if (itemData.asphaltpahts > 0)
                addRow(detailsGrid, AppResourceTexts.lblRouteAsphalt, itemData.asphaltpahts + "%");
            if (itemData.garvalpaths > 0)
                addRow(detailsGrid, AppResourceTexts.lblRouteSchotter, itemData.garvalpaths + "%");
            if (itemData.wildpaths > 0)
                addRow(detailsGrid, AppResourceTexts.lblRouteWaldWiesenweg, itemData.wildpaths + "%");
            // These rows are added only when the flag is true, so their value always reads as the
            // yes label.
            if (itemData.beschilderung)
                addRow(detailsGrid, AppResourceTexts.lblRouteBeschildert, itemData.beschilderung ? AppResourceTexts.lblJa : AppResourceTexts.lblNein);
            if (itemData.familyfriendly)
                addRow(detailsGrid, AppResourceTexts.lblRouteFamilientauglich, itemData.familyfriendly ? AppResourceTexts.lblJa : AppResourceTexts.lblNein);
            if (itemData.kinderwagentauglich)
                addRow(detailsGrid, AppResourceTexts.lblRouteKinderwagentauglich, itemData.kinderwagentauglich ? AppResourceTexts.lblJa : AppResourceTexts.lblNein);

            // The details expander is added only if at least one row was created.
            if (detailsGrid.Children.Count > 0)
                addContainerExpander(MasterDetailView.ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblDetails, detailsGrid, true, null, LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout.None, true);

            // The address block also receives the coordinates and the whole route item.
            addContactBlock(new ContactBlockData
            {
                Header = AppResourceTexts.contactAdress,
                Plz = itemData.plz,
                Ort = itemData.ort,
                Strasse = itemData.strasse,
                Hausnummer = itemData.hnr,
                Web = itemData.web,
                Latitude = itemData.Latitude,
                Longitude = itemData.Longitude,
                RouteItem = itemData
            }, MasterDetailView.ContactBlockVerwendung.AdresseWeg, null, null);

            var tabs = new List<groupTabItem>();
            var templates = new TorreviaTemplates();
            // Template taps go to DoSwitchContent, which reacts only to poiItem taps.
            templates.Clicked += DoSwitchContent;
            if (itemData.pois != null && itemData.pois.Count > 0)
            {
                var poiTab = new groupTabItem(AppResourceTexts.lblPois, templates.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.poi);
                poiTab.AddRange(itemData.pois, NotifyCollectionChangedAction.Add);
                tabs.Add(poiTab);
            }
            // The tab view is added only when at least one tab exists, currently only the POI tab.
            if (tabs.Any())
            {
                var tabView = new TorreviaTabView(tabs, true, false, false, false, false, false);
                addContainer(MasterDetailView.ContainerType.FullWidth, tabView, true, true, false);
            }
        }
    }
}
