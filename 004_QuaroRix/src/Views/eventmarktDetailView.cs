/*
 * Builds the detail page for one event-market entry: it fetches the entry through the connection,
 * turns it into an eventmarktItem, and then adds action buttons, an optional planning-status
 * banner, a header, a calendar block, contact blocks and an HTML text block, in that order.
 * loadDetailData fills the itemData field, and getOnMapClickData later reads that field, so map
 * data is only available after a successful load. When the page is opened from a list entry of the
 * same type, that entry's start date, photo, formatted date and color carry over to the shown
 * item. Nothing is built unless the request returns exactly one record.
 */
using CommunityToolkit.Maui.Views;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http.Json;
using System.Text;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Views.MasterDetailView;

namespace QuaroRix.Views
{
    public class eventmarktDetailView : MasterDetailView
    {
        #region Variablen
        private busyIndicatorView busyLoader;
        /// <summary>
        /// Stays null until loadDetailData receives exactly one record; getOnMapClickData returns
        /// null while it is null.
        /// </summary>
        private eventmarktItem itemData;
        private Gem2GoHttpConnection connection;
        private List<jsonEventmarkt> eventmarktlist;
        private System.DateTime termin = System.DateTime.MinValue;
        #endregion Variablen
        public eventmarktDetailView(busyIndicatorView busyLoader) : base(false, null)
        {
            this.busyLoader = busyLoader;
            // Starting from null means a map click before loading yields no pin data.
            this.itemData = null;
        }

        /// <summary>
        /// Sharing is offered unconditionally for this view.
        /// </summary>
        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Produces a single pin for the loaded entry; the pin title prefers Venue and falls back
        /// to Title when Venue is empty.
        /// </summary>
        public override mapViewData getOnMapClickData()
        {
            if (itemData != null)
            {
                var result = new mapViewData()
                {
                    Pins = new List<mapViewDataPin>()
                    {
                        new mapViewDataPin()
                        {
                            Latitude = itemData.Latitude,
                            Longitude = itemData.Longitude,
                            PinTitle = !string.IsNullOrEmpty(itemData.Venue) ? itemData.Venue : itemData.Title,
                            PinFoto = itemData.Foto,
                            PinIcon = itemData.mapIcon,
                            PinIconDesc = itemData.mapIconDesc,
                            ClickActionData = !string.IsNullOrEmpty(itemData.VenueLink) ?
                            new Events.LoadContentByUrlEventArgs()
                            {
                                Url = itemData.VenueLink
                            }
                            : null
                        }
                    }
                };
                return result;
            }
            return null;
        }
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            #region Json-Object laden
            this.connection = connection;
            // Blocks on .Result until the request completes; the function name comes from
            // data.Funktion, and the record is selected by the detailonr and onrgnr parameters.
            this.eventmarktlist = connection.getDataList<jsonEventmarkt>(data.Funktion.ToString(), 
                new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), 
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

            // Zero or several records skip the whole build, and itemData keeps whatever value it
            // had before.
            if (this.eventmarktlist != null && this.eventmarktlist.Count == 1)
            {
                itemData = new eventmarktItem();
                itemData.loadFromJson(connection.Gnr, false, eventmarktlist[0]);
                #endregion Json-Object laden

                #region BeginnDate & Datentermin festlegen

                // Defaults to the first date; if the source item is an eventmarktItem whose
                // BeginnDate equals some date's dtVon, that date wins. Example: dates A, B, C and
                // a source beginning at B select B; a source beginning at none of them selects A.
                VeranstaltungDatum? selectedDatum = null;
                if (itemData.Dates != null)
                {
                    selectedDatum = itemData.Dates.FirstOrDefault();
                    if (data.SourceItem != null && data.SourceItem is eventmarktItem)
                    {
                        var senderItem = (eventmarktItem)data.SourceItem;
                        // The Any check keeps the default when nothing matches, instead of letting
                        // FirstOrDefault replace it with null.
                        if (itemData.Dates.Any(a => a.dtVon == senderItem.BeginnDate))
                            selectedDatum = itemData.Dates.FirstOrDefault(a => a.dtVon == senderItem.BeginnDate);
                    }
                }

                // An empty Dates list leaves selectedDatum null, so BeginnDate stays as loaded.
                if (selectedDatum != null)
                    itemData.BeginnDate = selectedDatum.dtVon;
                #endregion BeginnDate & Datentermin festlegen

                #region Action-Buttons hinzufügen

                if (itemData.HasFiranten)
                {
                    // Uses the server's label when given, otherwise the fixed text "Fieranten".
                    addActionBarItem(Events.ActionType.Firanten, itemData, !string.IsNullOrEmpty(itemData.FirantenText) ? itemData.FirantenText : "Fieranten");
                }

                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    // A file button appears only when a file URL exists, and it carries the item
                    // so the handler knows its source.
                    addActionBarItem(Events.ActionType.File, new FileData()
                    {
                        FileUrl = itemData.Datei,
                        FileSize = itemData.DateiSize,
                        FileBez = itemData.DateiBez,
                        FileExtension = itemData.DateiExtension,
                        SenderItem = itemData,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.eventmarkt
                    }, AppResourceTexts.lblFile);
                }

                // Joins venue, street, house number, postal code and town with ", ", skipping
                // empty parts; the Length check prevents a leading separator. Example: only Venue
                // "Hall" and AdrOrt "Town" give "Hall, Town". The result is used solely as the
                // calendar entry location.
                var venueAdress = new StringBuilder();
                if (!string.IsNullOrEmpty(itemData.Venue))
                    venueAdress.AppendFormat("{0}{1}", venueAdress.Length > 0 ? ", " : "", itemData.Venue);
                if (!string.IsNullOrEmpty(itemData.AdrStrasse))
                    venueAdress.AppendFormat("{0}{1}", venueAdress.Length > 0 ? ", " : "", itemData.AdrStrasse);
                if (!string.IsNullOrEmpty(itemData.AdrhNr))
                    venueAdress.AppendFormat("{0}{1}", venueAdress.Length > 0 ? ", " : "", itemData.AdrhNr);
                if (!string.IsNullOrEmpty(itemData.AdrPlz))
                    venueAdress.AppendFormat("{0}{1}", venueAdress.Length > 0 ? ", " : "", itemData.AdrPlz);
                if (!string.IsNullOrEmpty(itemData.AdrOrt))
                    venueAdress.AppendFormat("{0}{1}", venueAdress.Length > 0 ? ", " : "", itemData.AdrOrt);

                // Both date buttons need a selected date; the reminder receives the item itself,
                // while the calendar entry receives the address string instead.
                if (selectedDatum != null)
                {
                    addActionBarItem(Events.ActionType.Reminder, new CalendarData()
                    {
                        SelectedDatum = selectedDatum,
                        Daten = itemData.Dates.ToArray(),
                        Titel = itemData.Title,
                        Beschreibung = null,
                        ItemData = itemData
                    });

                    addActionBarItem(Events.ActionType.Calender, new CalendarData()
                    {
                        SelectedDatum = selectedDatum,
                        Daten = itemData.Dates.ToArray(),
                        Titel = itemData.Title,
                        Beschreibung = null,
                        Ort = venueAdress.ToString()
                    });
                }

                // A shop URL takes precedence: the registration button appears only without one,
                // with an AnmeldeUrl present and the entry not marked Intern.
                if (!string.IsNullOrEmpty(itemData.ShopUrl))
                {
                    //ShopUrl Button hinzufügen
                    addActionBarItem(Events.ActionType.ShopUrl, itemData.ShopUrl);
                }
                else if (!string.IsNullOrEmpty(itemData.AnmeldeUrl) && !itemData.Intern)
                { 
                  addActionBarItem(Events.ActionType.VAAnmeldung, itemData);
                }
                #endregion Action-Buttons hinzufügen

                #region Planungsstatus
                // Shows a full-width, theme-colored banner with an info icon and the planning
                // status text.
                if (!string.IsNullOrEmpty(itemData.PlanungsStatus))
                {
                    var content = new VerticalStackLayout();
                    var InfoIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
                    var layout = new Grid();
                    layout.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorInfo"));
                    layout.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                    // The icon column is 1.5 times the icon font size wide, and the text takes the
                    // remaining width.
                    layout.ColumnDefinitions = new ColumnDefinitionCollection
                            {
                                new ColumnDefinition { Width = InfoIcon.FontSize * 1.5 },
                                new ColumnDefinition { Width = GridLength.Star },
                            };

                    layout.RowDefinitions = new RowDefinitionCollection
                            {
                                new RowDefinition { Height = GridLength.Auto }
                            };

                    InfoIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsLight"));

                    InfoIcon.Text = FontAwesome.FAInfoCircle;
                    InfoIcon.VerticalTextAlignment = TextAlignment.Center;
                    InfoIcon.HorizontalTextAlignment = TextAlignment.Start;

                    // The icon, label and grid are hidden from accessibility so that the outer
                    // stack, described by the status text, is announced once as one element.
                    AutomationProperties.SetIsInAccessibleTree(InfoIcon, false);
                    layout.Add(InfoIcon, 0, 0);

                    var statusLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailStatus);
                    statusLabel.Text = itemData.PlanungsStatus;
                    statusLabel.VerticalTextAlignment = TextAlignment.Center;
                    AutomationProperties.SetIsInAccessibleTree(statusLabel, false);
                    layout.Add(statusLabel, 1, 0);

                    AutomationProperties.SetIsInAccessibleTree(layout, false);
                    AutomationProperties.SetIsInAccessibleTree(content, true);
                    SemanticProperties.SetDescription(content, statusLabel.Text);

                    ((Layout)content).Children.Add(layout);
                    this.addContainer(ContainerType.FullWidth, content);
                }
                #endregion Planungsstatus
                #region Main-Blocks hinzufügen

                //DetailView initialisieren
                this.LoadStartElements(itemData.Foto, itemData.Title, headerSubTitleLineWrap: !hasActionBarItems());

                // Runs after the header call, which uses hasActionBarItems() to decide whether the
                // subtitle wraps, so every addActionBarItem call above has to happen before these
                // two lines.
                this.addActionsGrid();

                if (selectedDatum != null)
                {
                    // This exact-type check is stricter than the earlier "is" test: a subclass of
                    // eventmarktItem changes the selected date there but contributes nothing here.
                    if (data.SourceItem != null && data.SourceItem.GetType() == typeof(eventmarktItem))
                    {
                        var senderItem = (eventmarktItem)data.SourceItem;
                        if (string.IsNullOrEmpty(itemData.Foto) && !string.IsNullOrEmpty(senderItem.Foto))
                        {
                            // The source photo is used only when the loaded entry has none of its
                            // own.
                            itemData.Foto = senderItem.Foto;
                        }

                        // Formatted date and color are always taken from the source item,
                        // replacing the loaded values.
                        itemData.FormattedDate = senderItem.FormattedDate;
                        itemData.Color = senderItem.Color;
                    }

                    // Receives the full date list together with the chosen date, so every
                    // occurrence is shown with the chosen one marked.
                    AddCalendarBlock(selectedDatum, itemData.Dates, itemData.ShowTime, itemData);
                }

                // Venue block; the item is passed along only when it has vendors, letting the
                // block link to them.
                addContactBlock(new ContactBlockData()
                {
                    Header = AppResourceTexts.contactVeranstaltungsort,
                    Bezeichnung = itemData.Venue,
                    Link = itemData.VenueLink,
                    Plz = itemData.AdrPlz,
                    Ort = itemData.AdrOrt,
                    Strasse = itemData.AdrStrasse,
                    Hausnummer = itemData.AdrhNr,
                    Telefon1 = itemData.AdrTel1,
                    Telefon2 = itemData.AdrTel2,
                    EMail = itemData.AdrEmail,
                    Web = itemData.AdrLink,
                    WebBez = itemData.AdrLinkBez,
                    Latitude = itemData.Latitude,
                    Longitude = itemData.Longitude,
                    ObjBez = itemData.Bezeichnung,
                    Item = itemData.HasFiranten ?  itemData : null
                }, ContactBlockVerwendung.Adresse);

                // Organizer block, shown with the organizer logo.
                addContactBlock(new ContactBlockData()
                {
                    Header = AppResourceTexts.contactVeranstalter,
                    Bezeichnung = itemData.KonVeranstalter,
                    Link = itemData.KonObjLink,
                    Vorname = itemData.KonVorname,
                    Nachname = itemData.KonNachname,
                    TitelVorangestellt = string.IsNullOrEmpty(itemData.KonTitel) ? itemData.KonAnrede : itemData.KonTitel,
                    TitelNachgestellt = itemData.KonhTitel,
                    Plz = itemData.KonPlz,
                    Ort = itemData.KonOrt,
                    Strasse = itemData.KonStrasse,
                    Hausnummer = itemData.KonhNr,
                    Telefon1 = itemData.KonTel1,
                    Telefon2 = itemData.KonTel2,
                    EMail = itemData.KonEmail,
                    Web = itemData.KonLink,
                    WebBez = itemData.KonLinkBez,
                }, ContactBlockVerwendung.Kontakt, itemData.Logo, "Logo");

                // A second block under the same organizer header, holding only the co-organizer's
                // name and link.
                addContactBlock(new ContactBlockData()
                {
                    Header = AppResourceTexts.contactVeranstalter,
                    Bezeichnung = itemData.KonMitveranstalter,
                    Link = itemData.KonMitveranstalterLink,
                }, ContactBlockVerwendung.Kontakt);

                // Rich text is rendered as HTML in a web view, and only when text exists.
                if (!string.IsNullOrEmpty(itemData.Text))
                {
                    TorreviaWebView txtText = new TorreviaWebView(false, false, true)
                    {
                        HtmlBodyContent = itemData.Text
                    };
                    this.addContainer(ContainerType.FullWidth, txtText);
                }
                #endregion Main-Blocks hinzufügen

            }
        }
    }
}
