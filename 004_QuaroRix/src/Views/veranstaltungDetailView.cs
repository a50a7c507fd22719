/*
 * Builds the detail page for one event and, for club members, a voting panel for attending it.
 * loadDetailData fetches the event and stores the connection, the event item and the event date
 * (termin) in fields. If a club-interest context can be found, it also fetches the registrations
 * for that date and turns them into participant tabs. BuildVotingGrid and
 * BuildVotingFeedbackStackLayout build the voting sheet. Taps on that sheet set the shared vote
 * fields (votingCode and the three tap flags), and the send button posts the vote on a background
 * task. After a successful vote, the participant tab view is rebuilt and put back in its old place
 * in stackView. loadDetailData must run first, because the send handler relies on the connection,
 * itemData, termin and vaanmeldeOnr it sets.
 */
using DevExpress.Maui.Charts;
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Syncfusion.Maui.PdfViewer;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail view that fills its stack of blocks from the inherited MasterDetailView helpers
    /// (addActionBarItem, addContainer, addContactBlock, LoadStartElements).
    /// </summary>
    public class veranstaltungDetailView : MasterDetailView
    {
        /// <summary>
        /// Date the registrations and votes refer to. DateTime.MinValue means no date is known yet.
        /// It is set from the interest item's Datum, then possibly overridden by the source item's
        /// matching date, and finally falls back to the event's first date.
        /// </summary>
        private DateTime termin = DateTime.MinValue;
        /// <summary>
        /// Busy indicator handed in by the caller; it is switched on while a vote is being sent and
        /// switched off in the finally block.
        /// </summary>
        private busyIndicatorView busyLoader;
        /// <summary>
        /// Stays null unless loadDetailData receives exactly one event; getOnMapClickData returns
        /// null while it is null.
        /// </summary>
        private veranstaltungItem itemData;
        /// <summary>
        /// Kept from loadDetailData so the vote send handler can reuse the same connection later.
        /// </summary>
        private Gem2GoHttpConnection connection;
        private List<jsonVeranstaltungListItem> veranstaltunglist;
        /// <summary>
        /// Club-interest context; when it is non-null, registrations are fetched and the voting
        /// action and participant blocks become possible.
        /// </summary>
        private vereinsInteresseItem vereinsInteresseSenderItem;
        private List<veranstaltungAnmeldungItem> anmeldungsItemDataList;
        /// <summary>
        /// Tab list behind the participant view; it is rebuilt after every successful vote.
        /// </summary>
        private List<groupTabItem> groupTabItems;

        /// <summary>
        /// Participant tab view; after a vote it is removed from stackView and replaced by a new
        /// instance at the same position.
        /// </summary>
        private TorreviaTabView tabView;
        /// <summary>
        /// Position of the participant tab view inside stackView; 0 or less means the position has
        /// not been worked out yet.
        /// </summary>
        private int index = 0;

        /// <summary>
        /// The user's own registration number. int.MinValue means no registration of the user was
        /// found. It is set from the isUser registration or from the status returned by a
        /// successful vote, and passed along with every vote.
        /// </summary>
        int vaanmeldeOnr = int.MinValue;
        /// <summary>
        /// Chosen answer sent with a vote: 6400 for the agree button, 6401 for maybe and 6402 for
        /// disagree; 0 until a choice is made.
        /// </summary>
        int votingCode = 0;

        /// <summary>
        /// Note field, recreated each time BuildVotingFeedbackStackLayout runs; the send handler
        /// reads its current text.
        /// </summary>
        private TorreviaMaterialTextField inputAnnotation;

        /// <summary>
        /// Selection flags; the tap handler clears all three and then sets at most one, and the
        /// send button requires one of them to be true.
        /// </summary>
        bool agreeIsTap = false;
        bool disagreeIsTap = false;
        bool maybeIsTap = false;

        /// <summary>
        /// Whether the event has a photo; used to guess where the participant tabs sit in
        /// stackView.
        /// </summary>
        bool hasImage = false;
        /// <summary>
        /// Keeps the busy indicator and starts with no event data; the content is only built in
        /// loadDetailData.
        /// </summary>
        public veranstaltungDetailView(busyIndicatorView busyLoader)
            : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
            itemData = null;
        }

        public override bool CanShare()
        {
            return true;
        }

        public override mapViewData getOnMapClickData()
        {
            // No pin can be built before an event has been loaded.
            if (itemData == null) return null;

            mapViewData ret = new mapViewData();
            ret.Pins = new List<mapViewDataPin>();
            // The pin title uses the venue and falls back to the event title. Tapping the pin
            // opens VenueLink only when one is set; otherwise there is no click action.
            ret.Pins.Add(new mapViewDataPin()
            {
                Latitude = itemData.Latitude,
                Longitude = itemData.Longitude,
                PinTitle = !string.IsNullOrEmpty(itemData.Venue) ? itemData.Venue : itemData.Title,
                PinFoto = itemData.Foto,
                PinIcon = itemData.mapIcon,
                PinIconDesc = itemData.mapIconDesc,
                ClickActionData = string.IsNullOrEmpty(itemData.VenueLink) ? null : new LoadContentByUrlEventArgs() { Url = itemData.VenueLink }
            });
            return ret;
        }

        /// <summary>
        /// Blocks on each request with .Result and adds the page blocks in a fixed order. Deadline,
        /// participants, calendar, contacts and text come after LoadStartElements and
        /// addActionsGrid. The status banner is added before them.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            this.connection = connection;
            // The bonusweltveranstaltung function is queried under the name "veranstaltung"; every
            // other function is queried under its enum name, with detailonr and onrgnr as
            // parameters.
            veranstaltunglist = connection.getDataList<jsonVeranstaltungListItem>(data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.bonusweltveranstaltung ? "veranstaltung" : data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            List<jsonVeranstaltungAnmeldung> vereinsanmeldungl = null;

            // A start parameter with VmIntersseOnr above 0 is turned into a sender interest item
            // carrying only onr. The type check below then picks it up, but its Datum is empty, so
            // termin is not taken from it.
            if (data.SourceItem != null && data.SourceItem is App.AppStartParameter && ((App.AppStartParameter)data.SourceItem).VmIntersseOnr > 0)
            {
                data.SenderItem = new vereinsInteresseItem()
                {
                    onr = ((App.AppStartParameter)data.SourceItem).VmIntersseOnr.ToString()
                };
            }

            // Cleared first so that a context from an earlier load does not carry over.
            vereinsInteresseSenderItem = null;
            // These are exact type comparisons, so a subclass of either type is not treated as a
            // sender here.
            if (data.SenderItem != null && data.SenderItem.GetType() == typeof(vereinsInteresseItem))
            {
                vereinsInteresseSenderItem = (vereinsInteresseItem)data.SenderItem;
            }
            else if (data.SenderItem != null && data.SenderItem.GetType() == typeof(veranstaltungItem))
            {
                vereinsInteresseSenderItem = ((veranstaltungItem)data.SenderItem).vereinsInteresseItem;
            }
            else if (veranstaltunglist != null && veranstaltunglist.Count > 0 && !string.IsNullOrEmpty(connection.SessionId) && veranstaltunglist[0].gsonr > 0) // Versuche VM Extra Info zu finden 
            {
                // Waits for the interest load, then reads the shared Tools.jsonVereinsInteressen
                // list rather than the returned value.
                var t = Tools.LoadVereinsInteressenAsync(connection).Result;
                if (Tools.jsonVereinsInteressen != null)
                {
                    jsonInteressenItem item = Tools.jsonVereinsInteressen.FirstOrDefault(i => i.gsonr == veranstaltunglist[0].gsonr);
                    if (item != null)
                    {
                        vereinsInteresseSenderItem = new vereinsInteresseItem()
                        {
                            onr = item.onr,
                            onrgnr = item.onrgnr
                        };
                    }
                }
            }

            // Registrations are fetched only when there is an interest context. Datum must match
            // "dd.MM.yyyy HH:mm:ss" exactly; anything else, including null, leaves termin at
            // MinValue.
            if (vereinsInteresseSenderItem != null)
            {
                vereinsanmeldungl = connection.getDataList<jsonVeranstaltungAnmeldung>("veranstaltunganmeldung", new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
                if (!DateTime.TryParseExact(vereinsInteresseSenderItem.Datum, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out termin))
                {
                    termin = DateTime.MinValue;
                }
            }



            // Only a result with exactly one event builds the page; zero or several results leave
            // the view empty and itemData null.
            if (veranstaltunglist != null && veranstaltunglist.Count == 1)
            {
                itemData = new veranstaltungItem();
                itemData.loadFromJson(connection.Gnr, false, veranstaltunglist[0]);

                // Offers the event's attachment as a file action, passing along its size, label
                // and extension.
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung }, AppResourceTexts.lblFile);
                }

                // Joins the non-empty parts venue, street, house number, postal code and town with
                // ", ". For example, only a venue "Hall" and a town "Town" give "Hall, Town", and
                // all parts empty give "".
                StringBuilder location = new StringBuilder();

                if (!string.IsNullOrEmpty(itemData.Venue))
                {
                    location.AppendFormat("{0}{1}", location.Length > 0 ? ", " : "", itemData.Venue);
                }
                if (!string.IsNullOrEmpty(itemData.AdrStrasse))
                {
                    location.AppendFormat("{0}{1}", location.Length > 0 ? ", " : "", itemData.AdrStrasse);
                }
                if (!string.IsNullOrEmpty(itemData.AdrhNr))
                {
                    location.AppendFormat("{0}{1}", location.Length > 0 ? ", " : "", itemData.AdrhNr);
                }
                if (!string.IsNullOrEmpty(itemData.AdrPlz))
                {
                    location.AppendFormat("{0}{1}", location.Length > 0 ? ", " : "", itemData.AdrPlz);
                }
                if (!string.IsNullOrEmpty(itemData.AdrOrt))
                {
                    location.AppendFormat("{0}{1}", location.Length > 0 ? ", " : "", itemData.AdrOrt);
                }

                // Defaults to the first date. If the source item's BeginnDate equals one of the
                // dates' dtVon, that date is chosen and termin is overwritten with it, taking
                // precedence over the interest item's date.
                VeranstaltungDatum selectedDatum = null;
                if (itemData.Dates != null)
                {
                    selectedDatum = itemData.Dates.FirstOrDefault();
                    if(data.SourceItem != null && data.SourceItem is veranstaltungItem)
                    {
                        var sourceItem = (veranstaltungItem)data.SourceItem;
                        if(itemData.Dates.Any(a=>a.dtVon == sourceItem.BeginnDate))
                        {
                            selectedDatum = itemData.Dates.FirstOrDefault(a => a.dtVon == sourceItem.BeginnDate);
                            termin = selectedDatum.dtVon;
                        }
                    }
                    
                }

                // Reminder and calendar actions exist only when a date is known. Both get the full
                // date array; only the calendar entry gets the joined location.
                if(selectedDatum != null)
                {
                    addActionBarItem(ActionType.Reminder, new CalendarData() { SelectedDatum = selectedDatum, Daten = itemData.Dates.ToArray(), Titel = itemData.Title, Beschreibung = null, ItemData = itemData });
                    addActionBarItem(ActionType.Calender, new CalendarData() { SelectedDatum = selectedDatum, Daten = itemData.Dates.ToArray(), Titel = itemData.Title, Beschreibung = null, Ort = location.ToString() });

                }



                if (vereinsInteresseSenderItem != null)
                {
                    // Attaches the interest context so later actions that receive itemData can see
                    // it.
                    itemData.vereinsInteresseItem = vereinsInteresseSenderItem;
                }

                // A shop link takes precedence over the registration action, and the registration
                // action is offered only for events that are not internal.
                if (!string.IsNullOrEmpty(itemData.ShopUrl))
                {
                    addActionBarItem(ActionType.ShopUrl, itemData.ShopUrl);
                }
                else if (!string.IsNullOrEmpty(itemData.AnmeldeUrl) && !itemData.Intern)
                {
                    addActionBarItem(ActionType.VAAnmeldung, itemData);
                }

                anmeldungsItemDataList = new List<veranstaltungAnmeldungItem>();
                veranstaltungAnmeldungItem anmeldungUserItem = null;

                if (vereinsanmeldungl != null)
                {
                    // Falls back to the first date when no date came from the interest item or
                    // from the source item.
                    if (termin == DateTime.MinValue && itemData.Dates != null && itemData.Dates.Count > 0)
                    {
                        termin = itemData.Dates.First().dtVon;
                    }

                    // Keeps only registrations whose datum equals termin converted to UTC; the
                    // comparison is exact, so a difference of one second drops the entry.
                    vereinsanmeldungl = vereinsanmeldungl.Where(w => w.datum == termin.ToUniversalTime()).ToList();

                    if (vereinsanmeldungl.Count > 0)
                    {
                        // The first registration flagged isUser provides the number that later
                        // votes update.
                        if (vereinsanmeldungl.Any(a => a.isUser))
                        {
                            vaanmeldeOnr = vereinsanmeldungl.FirstOrDefault(f => f.isUser).onrAsInt;
                        }

                        // anmeldungUserItem ends up as the last IsUser registration;
                        // BuildVotingGrid uses it to preselect the user's current answer.
                        foreach (var item in vereinsanmeldungl)
                        {
                            veranstaltungAnmeldungItem aitem = new veranstaltungAnmeldungItem();
                            aitem.loadFromJson(connection.Gnr, true, item);
                            if (aitem != null)
                            {
                                anmeldungsItemDataList.Add(aitem);
                                if (aitem.IsUser)
                                {
                                    anmeldungUserItem = aitem;
                                }
                            }

                        }
                    }
                }

                // The voting action needs a session, an internal event with a registration URL,
                // and an interest context. The same condition guards the deadline and participant
                // blocks further down. The voting grid is built here, so the fields it sets
                // (votingCode, the flags, inputAnnotation) come from this call.
                if (!string.IsNullOrEmpty(connection.SessionId) && veranstaltunglist[0].intern && !string.IsNullOrEmpty(veranstaltunglist[0].anmeldeurl) && vereinsInteresseSenderItem != null)
                {
                    addActionBarItem(ActionType.VMVAAnmeldung, GetVotingMessageBottomInfoSheetEventArgs(BuildVotingGrid(anmeldungUserItem), false, AppResourceTexts.textVMAbstimmen, FontAwesome.FABallot));
                }

                if (!string.IsNullOrEmpty(itemData.PlanungsStatus))
                {
                    // Status banner: an info icon in a column 1.5 times the icon font size, with
                    // the status text beside it, on the info background colour.
                    VerticalStackLayout status = new VerticalStackLayout();

                    var lblFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
                    lblFont.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsLight"));
                    lblFont.Text = FontAwesome.FAInfoCircle;
                    lblFont.VerticalTextAlignment = TextAlignment.Center;
                    lblFont.HorizontalTextAlignment = TextAlignment.Start;
                    // The icon and the inner labels are hidden from accessibility; the outer stack
                    // exposes the status text as one description instead.
                    lblFont.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);



                    Grid grid = new Grid
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = lblFont.FontSize * 1.5 },
                            new ColumnDefinition { Width = GridLength.Star }
                        },
                        RowDefinitions =
                        {
                            new RowDefinition { Height = GridLength.Auto }
                        }
                    };
                    grid.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorInfo"));
                    grid.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                    grid.Add(lblFont, 0, 0);

                    TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailStatus);
                    lblText.Text = itemData.PlanungsStatus;
                    lblText.VerticalTextAlignment = TextAlignment.Center;
                    lblText.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);

                    grid.Add(lblText, 1, 0);
                    grid.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
                    status.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                    status.SetValue(SemanticProperties.DescriptionProperty, lblText.Text);
                    status.Children.Add(grid);


                    addContainer(ContainerType.FullWidth, status, false, true);
                }

                // Recorded before LoadStartElements so the later tab-position estimate knows
                // whether a photo block exists.
                hasImage = !string.IsNullOrEmpty(itemData.Foto);
                // hasActionBarItems is checked only after every action has been added above, so
                // the flag reflects the final action set.
                LoadStartElements(itemData.Foto, itemData.Title, null, !hasActionBarItems(), true, false, null, false, itemData.Logo, null);

                addActionsGrid();


                // Registration deadline and participant list, under the same condition as the
                // voting action.
                if (!string.IsNullOrEmpty(connection.SessionId) && veranstaltunglist[0].intern && !string.IsNullOrEmpty(veranstaltunglist[0].anmeldeurl) && vereinsInteresseSenderItem != null)
                {
                    StackLayout anmelde = new StackLayout();
                    TextLabel anmeldeban = new TextLabel();
                    anmeldeban = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock);
                    anmeldeban.Text = AppResourceTexts.lblVMAnmeldeschluss;
                    anmeldeban.AltText = anmeldeban.Text + " " + AppResourceTexts.lblUeberschrift;

                    TextLabel anmeldedata = new TextLabel();
                    anmeldedata = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                    // The deadline is converted to local time and shown as "dd.MM.yyyy HH:mm".
                    anmeldedata.Text = veranstaltunglist[0].anmeldenbis.ToLocalTime().ToString("dd.MM.yyyy HH:mm");
                    anmelde.Children.Add(anmeldeban);
                    anmelde.Children.Add(anmeldedata);

                    // The deadline block is skipped when no deadline is set (MinValue), although
                    // the label has already been built.
                    if (veranstaltunglist[0].anmeldenbis != DateTime.MinValue)
                        addContainer(ContainerType.Content, anmelde, true, true);

                    if (anmeldungsItemDataList != null && anmeldungsItemDataList.Count > 0)
                    {
                        TextLabel teilnehmenBan = new TextLabel();
                        teilnehmenBan = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock);
                        teilnehmenBan.Text = AppResourceTexts.textVMTeilnehmer;
                        teilnehmenBan.AltText = teilnehmenBan.Text + " " + AppResourceTexts.lblUeberschrift;

                        addContainer(ContainerType.Content, teilnehmenBan, true, true);

                        // Stored in the field so a later vote can rebuild the tabs from it.
                        groupTabItems = getTabItems(anmeldungsItemDataList);

                        if (groupTabItems.Any())
                        {
                            tabView = new TorreviaTabView(groupTabItems, true, true, true, false, false, false);
                            addContainer(ContainerType.FullWidth, tabView, true, true);
                        }
                    }
                }

                // When the source is exactly a veranstaltungItem, its photo fills a missing photo,
                // and its formatted date and colour replace the loaded ones, before the calendar
                // block is built.
                if (selectedDatum != null)
                {
                    if(data.SourceItem != null && data.SourceItem.GetType() == typeof(veranstaltungItem))
                    {
                        var sourceItem = (veranstaltungItem)data.SourceItem;
                        if (string.IsNullOrEmpty(itemData.Foto) && !string.IsNullOrEmpty(sourceItem.Foto))
                        {
                            itemData.Foto = sourceItem.Foto;
                        }
                        itemData.FormattedDate = sourceItem.FormattedDate;
                        itemData.Color = sourceItem.Color;
                    }
                    AddCalendarBlock(selectedDatum, itemData.Dates, itemData.ShowTime, itemData);
                }



                //Veranstaltungsort
                addContactBlock(data: new ContactBlockData()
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
                    ObjBez = itemData.Bezeichnung
                }, verwendung: ContactBlockVerwendung.Adresse);
                
                //Veranstalter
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
                    WebBez = itemData.KonLinkBez
                }, verwendung: ContactBlockVerwendung.Kontakt, image: itemData.Logo, altText: "Logo");

                //Mitveranstalter
                addContactBlock(new ContactBlockData()
                {
                    Header = AppResourceTexts.contactVeranstalter,
                    Bezeichnung = itemData.KonMitveranstalter,
                    Link = itemData.KonMitveranstalterLink
                }, verwendung: ContactBlockVerwendung.Kontakt);
                

                if (!string.IsNullOrEmpty(itemData.Text))
                {
                    TorreviaWebView htmlView = new TorreviaWebView(false, false, true, null);
                    string link = itemData.getObjektlinkUrl();
                    if (!string.IsNullOrEmpty(link))
                    {
                        itemData.Text += "<p><a href=\"" + link.Replace("#", "gem2go://") + "\">" + AppResourceTexts.lblWeitereInformationen + "</a></p>";
                    }
                    htmlView.HtmlBodyContent = itemData.Text;
                    addContainer(ContainerType.FullWidth, htmlView, true, true);
                }
            }
        }

        /// <summary>
        /// Builds the voting sheet: the three answer buttons in the top row and the note plus send
        /// button in the bottom row. The flags are reset first, and then the user's current answer
        /// is preselected.
        /// </summary>
        private Grid BuildVotingGrid(veranstaltungAnmeldungItem item)
        {
            agreeIsTap = false;
            maybeIsTap = false;
            disagreeIsTap = false;

            Grid container = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                }
            };

            Grid secondLayer = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                ColumnSpacing = 25,
                Padding = new Thickness(0, LayoutDimensions.Instance.appContainerHeight * 0.02, 0, LayoutDimensions.Instance.appContainerHeight * 0.02)
            };
            // Each item grid holds the SelveRo icon box as child 0 and the label as child 1,
            // because BuildVotingGridItem adds them in that order; the casts below depend on it.
            Grid votingAgree = BuildVotingGridItem("ColorSuccess", FontAwesome.FACheckCircle, "White", AppResourceTexts.lblJa);
            Grid votingMaybe = BuildVotingGridItem("ColorVMMaybe", FontAwesome.FAQuestionCircle, "White", AppResourceTexts.textVMUnsicher);
            Grid votingDisagree = BuildVotingGridItem("ColorError", FontAwesome.FAMinusCircle, "White", AppResourceTexts.lblNein);

            var votinAgreeBox = (SelveRo)votingAgree.Children[0];
            var votingAgreeLbl = (TextLabel)votingAgree.Children[1];

            var votingMaybeBox = (SelveRo)votingMaybe.Children[0];
            var votingMaybeLbl = (TextLabel)votingMaybe.Children[1];

            var votingDisagreeBox = (SelveRo)votingDisagree.Children[0];
            var votingDisagreeLbl = (TextLabel)votingDisagree.Children[1];

            // Outer rounded borders with the same radius as the icon boxes; each one wraps one
            // answer grid.
            var votingAgreeBorder = new SelveRo { Radius = 14 * LayoutDimensions.Instance.reduzeFaktor };
            var votingMaybeBorder = new SelveRo { Radius = 14 * LayoutDimensions.Instance.reduzeFaktor };
            var votingDisagreeBorder = new SelveRo { Radius = 14 * LayoutDimensions.Instance.reduzeFaktor };

            // Only this recognizer is attached, to all three answers; the handler tells them apart
            // by comparing the sender with each grid.
            TapGestureRecognizer recognizer = new TapGestureRecognizer();

            TapGestureRecognizer recognizerMaybe = new TapGestureRecognizer();

            TapGestureRecognizer recognizerDisagree = new TapGestureRecognizer();

            // Clears all highlights and flags, then marks the tapped answer. For example, tapping
            // maybe sets votingCode to 6401, gives its box a stroke of 2, makes its label bold and
            // sets maybeIsTap.
            recognizer.Tapped += (s, e) =>
            {
                agreeIsTap = false;
                maybeIsTap = false;
                disagreeIsTap = false;
                votinAgreeBox.Thickness = 0d;
                votingMaybeBox.Thickness = 0d;
                votingDisagreeBox.Thickness = 0d;

                votingAgreeLbl.FontAttributes = FontAttributes.None;
                votingMaybeLbl.FontAttributes = FontAttributes.None;
                votingDisagreeLbl.FontAttributes = FontAttributes.None;


                if (s == votingAgree)
                {
                    votingCode = 6400;
                    votinAgreeBox.Thickness = 2d;
                    votingAgreeLbl.FontAttributes = FontAttributes.Bold;

                    agreeIsTap = true;
                }
                if (s == votingMaybe)
                {
                    votingCode = 6401;
                    votingMaybeBox.Thickness = 2d;
                    votingMaybeLbl.FontAttributes = FontAttributes.Bold;

                    maybeIsTap = true;
                }
                if (s == votingDisagree)
                {
                    votingCode = 6402;
                    votingDisagreeBox.Thickness = 2d;
                    votingDisagreeLbl.FontAttributes = FontAttributes.Bold;

                    disagreeIsTap = true;
                }
            };

            // Preselects the user's saved answer by StatusTypId. Any other value, or no user
            // registration, leaves nothing selected and votingCode unchanged.
            if (item != null)
            {
                switch (item.StatusTypId)
                {
                    case 6400:

                        votingCode = 6400;

                        votinAgreeBox.Thickness = 2d;
                        votingAgreeLbl.FontAttributes = FontAttributes.Bold;

                        agreeIsTap = true;

                        break;
                    case 6401:

                        votingCode = 6401;

                        votingMaybeBox.Thickness = 2d;
                        votingMaybeLbl.FontAttributes = FontAttributes.Bold;

                        maybeIsTap = true;

                        break;
                    case 6402:

                        votingCode = 6402;

                        votingDisagreeBox.Thickness = 2d;
                        votingDisagreeLbl.FontAttributes = FontAttributes.Bold;

                        disagreeIsTap = true;

                        break;
                }
            }


            // The sender of a tap is the answer grid the recognizer is attached to, which is what
            // the s == comparisons in the handler rely on.
            votingAgree.GestureRecognizers.Add(recognizer);
            votingMaybe.GestureRecognizers.Add(recognizer);
            votingDisagree.GestureRecognizers.Add(recognizer);

            votingAgreeBorder.Content = votingAgree;
            votingMaybeBorder.Content = votingMaybe;
            votingDisagreeBorder.Content = votingDisagree;

            secondLayer.Add(votingAgreeBorder, 0, 0);

            secondLayer.Add(votingMaybeBorder, 1, 0);

            secondLayer.Add(votingDisagreeBorder, 2, 0);

            // Top row holds the answers; the bottom row gets the note field and send button,
            // prefilled from the same registration.
            container.Add(secondLayer, 0, 0);

            container.Add(BuildVotingFeedbackStackLayout(item), 0, 1);

            return container;


        }

        /// <summary>
        /// Builds one answer: a square, rounded, coloured icon box above a label. The colours are
        /// theme keys that are bound, not fixed values, and the box's stroke thickness starts at 0
        /// until the answer is selected.
        /// </summary>
        private Grid BuildVotingGridItem(string itemBackgroundColor, string itemIcon, string itemIconColor, string itemLabelText)
        {
            var imgFont = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidBottomBar);

            Grid container = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = 0,
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                Padding = new Thickness(0, 0, 0, 0)
            };

            SelveRo imgBox = new SelveRo();
            imgBox.Thickness = 0;
            imgBox.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
            // The box is a square 2.5 times the icon font size.
            imgBox.WidthRequest = imgBox.HeightRequest = imgFont.FontSize * 2.5;
            imgBox.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            imgBox.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(itemBackgroundColor));
            imgBox.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
            imgBox.VerticalOptions = LayoutOptions.FillAndExpand;
            imgBox.HorizontalOptions = LayoutOptions.FillAndExpand;

            imgFont.Text = itemIcon;

            imgFont.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(itemIconColor));
            imgFont.VerticalOptions = LayoutOptions.Center;
            imgFont.HorizontalOptions = LayoutOptions.Center;
            imgFont.HorizontalTextAlignment = TextAlignment.Center;
            imgFont.VerticalTextAlignment = TextAlignment.Center;

            imgBox.Content = imgFont;

            container.Add(imgBox, 0, 0);

            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionText);
            // The handler is attached before Text is set, so setting the label text also sets the
            // icon's accessibility text to the label plus the button word.
            lblText.PropertyChanged += (sender, ev) =>
            {
                if (ev.PropertyName == Label.TextProperty.PropertyName)
                {
                    imgFont.AltText = lblText.Text + " " + AppResourceTexts.lblSchaltfläche;
                }
            };
            lblText.Text = itemLabelText;
            // The label is capped at six times the icon font size in width.
            lblText.MaximumWidthRequest = imgFont.FontSize * 6;

            container.Add(lblText, 0, 1);
            return container;
        }

        /// <summary>
        /// Creates the note field (replacing the inputAnnotation field) and the confirm button
        /// whose handler sends the vote.
        /// </summary>
        private VerticalStackLayout BuildVotingFeedbackStackLayout(veranstaltungAnmeldungItem item)
        {
            VerticalStackLayout stack = new VerticalStackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0)
            };


            inputAnnotation = new TorreviaMaterialTextField(false, false);
            inputAnnotation.Padding = new Thickness(0, LayoutDimensions.Instance.appContainerHeight * 0.01, 0, LayoutDimensions.Instance.appContainerHeight * 0.01);
            inputAnnotation.Placeholder = AppResourceTexts.textVMAnmerkungHeader;

            if (item != null)
            {
                // An existing registration prefills the note with its saved remark.
                inputAnnotation.Text = item.Anmerkung;
            }

            BottomInfoSheetButton sendVote = new BottomInfoSheetButton(AppResourceTexts.lblBonusActionSheetBestaetigen, FontAwesome.FAChevronRight, "ColorWhite", true);
            sendVote.Tapped += (s, e) =>
            {
                // A vote is sent only when one of the answers is selected.
                if (agreeIsTap || maybeIsTap || disagreeIsTap)
                {
                    // Raises the content switch with empty sheet arguments, then shows the busy
                    // indicator before the request starts.
                    OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs());
                    busyLoader.setLoading(true);

                    // The request runs on a pool thread and blocks there with .Result; every UI
                    // change inside is posted back to the main thread.
                    Task.Factory.StartNew(async () =>
                    {
                        try
                        {
                            // The date is sent in the same "dd.MM.yyyy HH:mm:ss" pattern that is
                            // parsed from Datum.
                            string dt = termin.ToString("dd.MM.yyyy HH:mm:ss");

                            // An empty note is sent as "". vaanmeldeOnr is int.MinValue when the
                            // user had no registration.
                            var req = connection.setVaAnmeldungVerein(itemData.onrAsInt, votingCode, !string.IsNullOrEmpty(inputAnnotation.Text) ? inputAnnotation.Text : "", vaanmeldeOnr, dt).Result;

                            // A positive status counts as success and is kept as the user's
                            // registration number for later votes.
                            if (req != null && req.status > 0)
                            {
                                vaanmeldeOnr = req.status;

                                // Reloads the registrations with the event's own onr values and
                                // keeps only those for termin in UTC, as loadDetailData does.
                                List<jsonVeranstaltungAnmeldung> vereinsanmeldungl = connection.getDataList<jsonVeranstaltungAnmeldung>("veranstaltunganmeldung", new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString())).Result;
                                if (vereinsanmeldungl != null && vereinsanmeldungl.Count > 0)
                                {
                                    vereinsanmeldungl = vereinsanmeldungl.Where(w => w.datum == termin.ToUniversalTime()).ToList();
                                }
                                // This local list feeds only the rebuilt tabs; the field of the
                                // same name keeps the list from the load.
                                List<veranstaltungAnmeldungItem> anmeldungsItemDataList = new List<veranstaltungAnmeldungItem>();

                                if (vereinsanmeldungl != null && vereinsanmeldungl.Count > 0)
                                {
                                    foreach (var item in vereinsanmeldungl)
                                    {
                                        veranstaltungAnmeldungItem aitem = new veranstaltungAnmeldungItem();
                                        aitem.loadFromJson(connection.Gnr, true, item);
                                        if (aitem != null)
                                        {
                                            anmeldungsItemDataList.Add(aitem);
                                        }

                                    }
                                }

                                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    // The tab list is emptied first, so an empty reload gives a
                                    // tab view with no tabs.
                                    if (this.groupTabItems == null)
                                    {
                                        this.groupTabItems = new List<groupTabItem>();
                                    }
                                    else
                                    {
                                        this.groupTabItems.Clear();
                                    }
                                    if (anmeldungsItemDataList != null && anmeldungsItemDataList.Count > 0)
                                    {
                                        this.groupTabItems = getTabItems(anmeldungsItemDataList);
                                    }

                                    // On the first refresh, the position is guessed as 3 with a
                                    // photo or 2 without. If the tab view is already in the page,
                                    // the index of its parent container in stackView is used
                                    // instead. Later refreshes find the directly inserted tab view
                                    // itself.
                                    if (this.index <= 0)
                                    {
                                        this.index = hasImage ? 3 : 2;

                                        if (this.tabView != null && this.tabView.Parent != null)
                                        {
                                            this.index = this.stackView.Children.IndexOf((View)this.tabView.Parent);
                                        }
                                    }
                                    else
                                    {
                                        this.index = this.stackView.Children.IndexOf(this.tabView);
                                    }

                                    // An existing old element is removed and the new tab view is inserted
                                    // at the same index, so the participant list keeps its place
                                    // among the other blocks.
                                    if (this.tabView != null && this.tabView.Parent != null)
                                        this.stackView.Children.RemoveAt(index);

                                    // Uses the same tab view options as in loadDetailData.
                                    this.tabView = new TorreviaTabView(this.groupTabItems, true, true, true, false, false, false);

                                    this.stackView.Children.Insert(index, this.tabView);

                                    // After the swap, a green success sheet is shown.
                                    ShowMessageInfoSheet(AppResourceTexts.textVMVotingSuccess, true, LoadBottomInfoSheetEventArgs.Status.Green);
                                });

                            }
                            else
                            {
                                // A missing response or a status of 0 or less shows the red error
                                // sheet.
                                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red);
                                });
                            }
                        }
                        catch (Exception ex)
                        {

                            // Any exception in the request or the reload shows the same red error
                            // sheet.
                            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ShowMessageInfoSheet(AppResourceTexts.dlgErrCouldNotLoadData, true, LoadBottomInfoSheetEventArgs.Status.Red);
                            });
                        }
                        finally
                        {
                            // The busy indicator is switched off in every case, from the pool
                            // thread.
                            busyLoader.setLoading(false);
                        }
                    });

                }
                else
                {
                    // Without a selected answer nothing is sent and a red message sheet asks the
                    // user to choose.
                    ShowMessageInfoSheet("Bitte wählen Sie eine Möglichkeit aus!", true, LoadBottomInfoSheetEventArgs.Status.Red);
                }

            };

            stack.Children.Add(inputAnnotation);
            stack.Children.Add(sendVote);

            return stack;

        }

        /// <summary>
        /// Packs the voting content, the auto-hide flag and the heading text into the sheet
        /// arguments that the voting action opens.
        /// </summary>
        private LoadBottomFullscreenSheetEventArgs GetVotingMessageBottomInfoSheetEventArgs(View content, bool autoHide, string meldung, string icon)
        {
            LoadBottomFullscreenSheetEventArgs ret = new LoadBottomFullscreenSheetEventArgs();

            ret.Content = content;
            ret.AutoHide = autoHide;
            ret.Meldung = meldung;
            return ret;
        }
        /// <summary>
        /// Always starts with an "all" tab. Tabs for agree (6400), disagree (6402) and maybe (6401)
        /// follow in that order, each only if it has entries. For example, two agrees and one maybe
        /// give the tabs all (3), agree (2) and maybe (1).
        /// </summary>
        private List<groupTabItem> getTabItems(List<veranstaltungAnmeldungItem> anmeldungen)
        {
            List<groupTabItem> anmeldungenTab = new List<groupTabItem>();
            TorreviaTemplates template = new TorreviaTemplates();
            // Clicks on a member entry in any tab are forwarded to OnSwitchContent.
            template.Clicked += this.OnSwitchContent;
            groupTabItem all = new groupTabItem(AppResourceTexts.lblAlle, template.VereinsmanagerMitgliederTemplate(true));
            all.AddRange(anmeldungen, NotifyCollectionChangedAction.Add);
            anmeldungenTab.Add(all);

            if (anmeldungen.Where(w => w.StatusTypId == 6400).Any())
            {
                groupTabItem zusagen = new groupTabItem(AppResourceTexts.textVMZusagen, template.VereinsmanagerMitgliederTemplate(false));
                zusagen.AddRange(anmeldungen.Where(w => w.StatusTypId == 6400), NotifyCollectionChangedAction.Add);
                anmeldungenTab.Add(zusagen);
            }

            if (anmeldungen.Where(w => w.StatusTypId == 6402).Any())
            {
                groupTabItem zusagen = new groupTabItem(AppResourceTexts.textVMAbsagen, template.VereinsmanagerMitgliederTemplate(false));
                zusagen.AddRange(anmeldungen.Where(w => w.StatusTypId == 6402), NotifyCollectionChangedAction.Add);
                anmeldungenTab.Add(zusagen);
            }

            if (anmeldungen.Where(w => w.StatusTypId == 6401).Any())
            {
                groupTabItem zusagen = new groupTabItem(AppResourceTexts.textVMUnsicher, template.VereinsmanagerMitgliederTemplate(false));
                zusagen.AddRange(anmeldungen.Where(w => w.StatusTypId == 6401), NotifyCollectionChangedAction.Add);
                anmeldungenTab.Add(zusagen);
            }
            return anmeldungenTab;
        }
    }
}
