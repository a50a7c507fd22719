/*
 * Loads one person record and builds that person's detail page from it. It adds contact data,
 * optional text sections and a tab listing what the person is responsible for. loadDetailData
 * fills the itemData instance made in the constructor, so getTrackingTitle can read its title
 * afterwards. Taps on a listed responsibility come back through DoSwitchContent, which opens the
 * matching detail view.
 */
namespace QuaroRix.Views
{
    public class personDetailView : Views.MasterDetailView
    {
        private Sql.personItem itemData { get; set; }

        public personDetailView() : base()
        {
            // Created up front so loadFromJson fills an existing object and getTrackingTitle never
            // reads an unset item.
            itemData = new Sql.personItem();
        }

        public override bool CanShare()
        {
            return true;
        }

        protected virtual void DoSwitchContent(object sender, EventArgs e, Data.Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            // Only taps on list items lead anywhere; the tapped item must be an itemBase, or the
            // cast throws.
            if (e is ItemTappedEventArgs)
            {
                this.OnSwitchContent(sender, new Events.LoadContentEventArgs()
                {
                    Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelPosition = this._loaderData.KachelPosition,
                    SourceItemData = (Sql.itemBase)((ItemTappedEventArgs)e).Item
                });
            }
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                var item = ((ItemTappedEventArgs)e).Item;
                // Exact type comparison, so only zustaendigkeitItem itself matches and a subclass
                // would be ignored. Unlike the overload above, no KachelPosition is passed on.
                if (item.GetType() == typeof(Sql.zustaendigkeitItem))
                {
                    this.OnSwitchContent(sender, new Events.LoadContentEventArgs()
                    {
                        Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit,
                        SourceItemData = (Sql.itemBase)item
                    });
                }
            }
        }
        public override string getTrackingTitle()
        {
            // Falls back to the base title while no person with a non-empty title has been loaded.
            if (this.itemData != null && !string.IsNullOrEmpty(this.itemData.Title)) { return this.itemData.Title; }
            return base.getTrackingTitle();
        }

        protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Blocks the calling thread on .Result. A KachelPosition of 0 or less is sent as "0":
            // -1 becomes "0", while 3 stays "3".
            var jsonData = connection.getDataList<Json.jsonPersonListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()), new KeyValuePair<string, string>("position", data.KachelPosition > 0 ? data.KachelPosition.ToString() : "0")).Result;
            // Only exactly one record builds the page; zero or several records leave it empty.
            if (jsonData != null && jsonData.Count == 1)
            {
                this.itemData.loadFromJson(connection.Gnr, false, jsonData[0]);
                // The header goes first, and the order of the add calls below sets the order of
                // the sections on the page.
                this.LoadStartElements(this.itemData.Foto, this.itemData.Title, this.itemData.Funktion, !hasActionBarItems());
                this.addActionsGrid(false);

                if (!String.IsNullOrEmpty(this.itemData.Zeiten)) { this.addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, Texts.AppResourceTexts.lblZeiten, this.itemData.Zeiten, false); }

                // For Telefon2, ?? checks only for null: an empty Mobil string is still used, and
                // TelPrivat is shown only when Mobil is null.
                this.addContactBlock(new Sql.ContactBlockData()
                {
                    Header = Texts.AppResourceTexts.contactContact,
                    Nachname = this.itemData.Nachname,
                    Vorname = this.itemData.Vorname,
                    TitelVorangestellt = this.itemData.Titel,
                    TitelNachgestellt = this.itemData.HTitel,
                    EMail = this.itemData.Email,
                    EMailPrivat = this.itemData.EmailPrivat,
                    Telefon1 = this.itemData.Tel,
                    Telefon2 = this.itemData.Mobil ?? this.itemData.TelPrivat,
                    Strasse = this.itemData.Strasse,
                    Hausnummer = this.itemData.Hnr,
                    Ort = this.itemData.Ort,
                    Plz = this.itemData.Plz,
                    Latitude = this.itemData.Latitude,
                    Longitude = this.itemData.Longitude
                }, ContactBlockVerwendung.Adresse);

                if (!string.IsNullOrEmpty(this.itemData.ParteiBez))
                {
                    var sourceView = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText, null);
                    // The party name label is placed at the bottom of its expander.
                    sourceView.VerticalOptions = LayoutOptions.End;
                    sourceView.Text = this.itemData.ParteiBez;
                    this.addContainerExpander(ContainerType.Content, FontAwesome.FALandmark, Texts.AppResourceTexts.lblPartei, sourceView);
                }

                if (!String.IsNullOrEmpty(this.itemData.Amtsgebaeude))
                {
                    // This section takes its heading from AmtsgebaeudeUe rather than a fixed
                    // resource text.
                    this.addContainerExpanderWebView(ContainerType.Content, FontAwesome.FABuilding, this.itemData.AmtsgebaeudeUe, this.itemData.Amtsgebaeude, false);
                }

                if (!String.IsNullOrEmpty(this.itemData.Raum))
                {
                    this.addContainerExpanderWebView(ContainerType.Content, FontAwesome.FADoorClosed, Texts.AppResourceTexts.lblRaum, this.itemData.Raum, false);
                }

                if (!String.IsNullOrEmpty(this.itemData.Text))
                {
                    BelraZo.TorreviaWebView innerWebView = new BelraZo.TorreviaWebView(false, false, true);
                    innerWebView.HtmlBodyContent = this.itemData.Text;
                    this.addContainer(ContainerType.FullWidth, innerWebView, true, true);
                }

                List<Sql.groupTabItem> tabViewItems = new List<Sql.groupTabItem>();
                Templates.TorreviaTemplates tmpl = new Templates.TorreviaTemplates();
                // The Clicked handler has the (object, EventArgs) shape, so it binds to the
                // two-argument DoSwitchContent override.
                tmpl.Clicked += DoSwitchContent;

                if (this.itemData.zustaendigkeiten != null && this.itemData.zustaendigkeiten.Count > 0)
                {
                    Sql.groupTabItem groupTab1 = new Sql.groupTabItem(Texts.AppResourceTexts.lblZustaendigFuer, tmpl.BasicTemplate(true, true, false), Data.Gem2GoHttpConnection.Gem2GoFunktion.zustaendigkeit);
                    groupTab1.AddRange(this.itemData.zustaendigkeiten, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                    tabViewItems.Add(groupTab1);
                }

                // The tab view is added only when at least one tab was built; here that means the
                // person has responsibilities.
                if (tabViewItems.Any())
                {
                    BelraZo.TorreviaTabView tabView = new BelraZo.TorreviaTabView(tabViewItems, true, false, false, false, false, false);
                    this.addContainer(ContainerType.FullWidth, tabView, true, true);
                }
            }
        }
    }
}
