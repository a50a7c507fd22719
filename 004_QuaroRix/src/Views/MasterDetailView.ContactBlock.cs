/*
 * Turns one ContactBlockData record into rows of a detail view, with the layout chosen by the
 * ContactBlockVerwendung value. addContactBlock first builds a headline and a second line from the
 * name, street, postcode, town and header. It then adds an address row, a map expander, a contact
 * card or an entry in a shared contacts expander, followed by phone, mail and web rows, each
 * handed to addContainer in call order. Taps are not resolved here: rows and the map raise
 * OnSwitchContent with LoadContentEventArgs or ActionLoadEventArgs so the view's owner loads the
 * target. The slContacts field is reused across calls: while it is set, further Ansprechperson
 * blocks are appended to it instead of opening a new expander.
 */
using CommunityToolkit.Maui;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Devices;
using System;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.BelraZo.MapViewRender;
using ImageSourceValueConverter = QuaroRix.Converters.ImageSourceValueConverter;

namespace QuaroRix.Views
{
    public abstract partial class MasterDetailView : ViewContainer
    {
        /// <summary>
        /// Adds the rows for one contact block in a fixed order: first the main block for the
        /// chosen use, then, for Kontakt, AdresseLocation and AdresseWeg only, a site-plan row and
        /// one row per non-empty phone, mail and web value.
        /// </summary>
        protected void addContactBlock(ContactBlockData data, ContactBlockVerwendung verwendung, string image = null, string altText = null)
        {
            // hasItem marks a non-empty Link; tapping an address or contact row then opens that
            // link instead of requesting the address location.
            bool hasItem = false;
            bool hasPosData = false;
            string line1 = "";
            string line2 = "";
            if (!string.IsNullOrEmpty(data.Link))
            {
                hasItem = true;
            }
            // A position counts when there is a link or when both coordinates are greater than
            // zero, e.g. Latitude 48.2 and Longitude 16.4 give true, while zero or a negative
            // value on either axis gives false unless Link is set.
            hasPosData = hasItem || (data.Latitude > 0 && data.Longitude > 0);
            // A non-empty Bezeichnung always becomes the headline; in that case line2 stays empty
            // and the address parts are not used for the headline.
            if (!string.IsNullOrEmpty(data.Bezeichnung))
                line1 = data.Bezeichnung;
            // Street and house number are each appended with a trailing space and the result is
            // trimmed, e.g. "Hauptplatz" and "3" give "Hauptplatz 3"; with neither set, strasse
            // stays null rather than empty.
            System.Text.StringBuilder strSt = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(data.Strasse))
                strSt.AppendFormat("{0} ", data.Strasse);
            if (!string.IsNullOrEmpty(data.Hausnummer))
                strSt.AppendFormat("{0} ", data.Hausnummer);
            string strasse = null;
            if (strSt.Length > 0)
                strasse = strSt.ToString().Trim();
            string ortSt = null;
            // Postcode and town are joined the same way, e.g. "1010" and "Wien" give "1010 Wien",
            // and ortSt stays null when both are empty.
            System.Text.StringBuilder ortSb = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(data.Plz))
                ortSb.AppendFormat("{0} ", data.Plz);
            if (!string.IsNullOrEmpty(data.Ort))
                ortSb.AppendFormat("{0} ", data.Ort);
            if (ortSb.Length > 0)
                ortSt = ortSb.ToString().Trim();

            string contactHeader = data.Header;

            // Fallback headline when there is no Bezeichnung: the street with the town as second
            // line, else the town alone, else the header. The header is taken only when a position
            // exists or, for Kontakt, when a first or last name is set; otherwise line1 stays
            // empty.
            if (string.IsNullOrEmpty(line1))
            {
                if (!string.IsNullOrEmpty(strasse))
                {
                    line1 = strasse;
                    if (!string.IsNullOrEmpty(ortSt))
                        line2 = ortSt;
                }
                else if (!string.IsNullOrEmpty(ortSt))
                {
                    line1 = ortSt;
                }
                else if (!string.IsNullOrEmpty(contactHeader))
                {
                    if (hasPosData)
                        line1 = contactHeader;
                    else if (verwendung == ContactBlockVerwendung.Kontakt && (!string.IsNullOrEmpty(data.Vorname) || !string.IsNullOrEmpty(data.Nachname)))
                        line1 = contactHeader; // nur einmal den Namen anzeigen
                }
            }

            // An empty line1 skips the main block for every use except Ansprechperson, which is
            // built from the header and name data instead. The phone, mail and web rows further
            // down are still added either way.
            if (!string.IsNullOrEmpty(line1) || verwendung == ContactBlockVerwendung.Ansprechperson)
            {
                // All handled uses share one case label and are told apart by the if chain inside;
                // any other verwendung value passes the switch without adding anything.
                switch (verwendung)
                {
                    case ContactBlockVerwendung.AdresseWeg:
                    case ContactBlockVerwendung.Adresse:
                    case ContactBlockVerwendung.AdresseLocation:
                    case ContactBlockVerwendung.Ansprechperson:
                    case ContactBlockVerwendung.Kontakt:
                        if (verwendung == ContactBlockVerwendung.AdresseLocation)
                        {
                            // AdresseLocation ignores line1 and shows only the address parts: the
                            // street as main text with the town beneath, or the town alone when no
                            // street is set. With neither part set, nothing is added here.
                            if (!string.IsNullOrEmpty(strasse) || !string.IsNullOrEmpty(ortSt))
                            {
                                var rid = new TorreviaIconDetailtem(FontAwesome.FAMapMarkerAlt, !string.IsNullOrEmpty(strasse) ? strasse : ortSt, false, !string.IsNullOrEmpty(strasse) ? ortSt : null);
                                addContainer(ContainerType.Content, rid);
                            }
                        } // location
                        else if (verwendung == ContactBlockVerwendung.Adresse)
                        {
                            // hasPosData fills both flag arguments of the row, while the tap
                            // handler below is attached regardless of it.
                            var rid = new TorreviaIconDetailtem(FontAwesome.FAMapMarkerAlt, line1, hasPosData, line2, hasPosData);
                            rid.Tapped += (s, e) =>
                            {
                                if (hasItem)
                                {
                                    var loadNewDataParams = Tools.GetStartParameter("gem2go://" + data.Link);
                                    // The numeric Onr and OnrGnr read from the link are copied
                                    // into their string counterparts onr and onrgnr before the
                                    // parameters are passed on.
                                    loadNewDataParams.onr = loadNewDataParams.Onr.ToString();
                                    loadNewDataParams.onrgnr = loadNewDataParams.OnrGnr.ToString();
                                    OnSwitchContent(this, new QuaroRix.Events.LoadContentEventArgs(QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, loadNewDataParams));
                                }
                                else
                                {
                                    QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion funktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.addresslocation;
                                    OnSwitchContent(s, new QuaroRix.Events.LoadContentEventArgs()
                                    {
                                        Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                                        TargetFunktion = funktion,
                                        SourceItemData = data
                                    });
                                }
                            };
                            addContainer(ContainerType.Content, rid);
                        }
                        else if (verwendung == ContactBlockVerwendung.AdresseWeg)
                        {
                            ImageSourceValueConverter iConvert = new ImageSourceValueConverter();
                            // The map fills the content width: the current container width less
                            // the left and right content spacing, cast to int. The height is 0.583
                            // of that width, e.g. a width of 360 gives 209.88, truncated to 209.
                            iConvert.PreferedWidth = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight));
                            iConvert.PreferedHeight = (int)(iConvert.PreferedWidth * 0.583);

                            // The computed height is passed to the map view as well; the two
                            // feature flags come from the instance configuration, and the view's
                            // connection member is shared with the map.
                            MapView mapview = new MapView(connection, null, Tools.instanceConfig.HasWikitude, Tools.instanceConfig.HasBaseMap, true, false, iConvert.PreferedHeight);
                            mapview.Item = data.RouteItem;

                            // getOnMapClickData supplies the click data; both callbacks ignore
                            // their arguments and return the constants true and false.
                            mapViewData onMapClickData = getOnMapClickData();
                            mapview.LoadDetailData(onMapClickData,
                                (sender, clickActionData) =>
                                {
                                    return true;
                                },
                                (sender, ev) =>
                                {
                                    return false;
                                });

                            // Navigation raised by the map is routed through this view; a null
                            // argument is dropped.
                            mapview.SwitchContent += (s, e) =>
                            {
                                if (e != null)
                                {
                                    // The check is on the exact type, so a plain
                                    // LoadContentEventArgs from the map is replaced by an
                                    // addresslocation request for this record, while any derived
                                    // or other argument type is forwarded unchanged.
                                    if (e.GetType() == typeof(QuaroRix.Events.LoadContentEventArgs))
                                    {
                                        QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion funktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.addresslocation;
                                        OnSwitchContent(s, new QuaroRix.Events.LoadContentEventArgs()
                                        {
                                            Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                                            TargetFunktion = funktion,
                                            SourceItemData = data
                                        });
                                    }
                                    else
                                    {
                                        OnSwitchContent(s, e);
                                    }
                                }
                            };

                            VerticalStackLayout slPg = new VerticalStackLayout();
                            slPg.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                            slPg.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));

                            // When IsHuaweiMobileServicesAvailable is true the map is added bare;
                            // otherwise it is wrapped in a SelveRo with a stroke of 1 bound to the
                            // ColorGrays200 theme color and a radius of 14 scaled by reduzeFaktor.
                            if (QuaroRix.Data.Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable == true)
                            {
                                slPg.Children.Add(mapview);
                            }
                            else
                            {
                                SelveRo rb = new SelveRo();
                                rb.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                                rb.Thickness = 1;
                                rb.Radius = LayoutDimensions.Instance.reduzeFaktor * 14;
                                rb.Content = mapview;

                                slPg.Children.Add(rb);
                            }

                            // The expander shows line1 with line2 beneath and holds the map stack
                            // as its content.
                            TorreviaExpander torreviaEr = new TorreviaExpander(FontAwesome.FAMapMarkerAlt, line1, slPg, true, false, LayoutSettings.LabelLayout.None, LayoutSettings.IconTextLabelLayout.None, null, line2, null);
                            torreviaEr.Expanded += (s, e) =>
                            {
                            };
                            addContainer(ContainerType.Content, torreviaEr);
                        } // AdresseWeg
                        else if (verwendung == ContactBlockVerwendung.Kontakt)
                        {
                            // A contact with a link or position becomes a tappable row that
                            // behaves like the Adresse row; without one it becomes a framed card
                            // inside an expander.
                            if (hasPosData)
                            {
                                var rid = new TorreviaIconDetailtem(FontAwesome.FAUserCircle, line1, hasPosData, line2, hasPosData);
                                rid.Tapped += (s, e) =>
                                {
                                    if (hasItem)
                                    {
                                        var loadNewDataParams = Tools.GetStartParameter("gem2go://" + data.Link);
                                        loadNewDataParams.onr = loadNewDataParams.Onr.ToString();
                                        loadNewDataParams.onrgnr = loadNewDataParams.OnrGnr.ToString();
                                        OnSwitchContent(this, new QuaroRix.Events.LoadContentEventArgs(QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView, loadNewDataParams));
                                    }
                                    else
                                    {
                                        QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion funktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.addresslocation;
                                        OnSwitchContent(s, new QuaroRix.Events.LoadContentEventArgs()
                                        {
                                            Target = QuaroRix.Events.LoadContentEventArgs.SwitchTarget.GenericView,
                                            TargetFunktion = funktion,
                                            SourceItemData = data
                                        });
                                    }
                                };
                                addContainer(ContainerType.Content, rid);
                            }
                            else
                            {
                                // The card gets Bezeichnung as title when set and null otherwise,
                                // plus the same street and town arrangement as AdresseLocation.
                                Grid greContacts = GetContactGrid(verwendung, !string.IsNullOrEmpty(data.Bezeichnung) ? data.Bezeichnung : null, data, !string.IsNullOrEmpty(strasse) ? strasse : ortSt, !string.IsNullOrEmpty(strasse) ? ortSt : null);
                                SelveRo rb = new SelveRo();
                                rb.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                                rb.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                                rb.Thickness = 1;
                                rb.Radius = LayoutDimensions.Instance.reduzeFaktor * 14;

                                VerticalStackLayout vl = null;
                                // With HtmlText the card holds a stack of the grid and a web view;
                                // without it the grid is the card's content directly.
                                if (!string.IsNullOrEmpty(data.HtmlText))
                                {
                                    vl = new VerticalStackLayout();
                                    vl.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                                    vl.Children.Add(greContacts);
                                    var htmlView = new TorreviaWebView(false, false);
                                    htmlView.RefreshWebView = true;
                                    // The web view width is the content width less the card's left
                                    // plus right padding, the left and right content spacing, and
                                    // the stroke on both sides, so the HTML fits inside the framed
                                    // card; e.g. 360 − 32 − 16 − 16 − 2 = 294 if the padding and
                                    // each spacing were 16.
                                    htmlView.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - rb.Padding.HorizontalThickness - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) - 2 * rb.Thickness;
                                    htmlView.HtmlBodyContent = data.HtmlText;
                                    vl.Children.Add(htmlView);
                                }
                                rb.Content = vl != null ? vl : greContacts;
                                VerticalStackLayout slContentBlockContent = new VerticalStackLayout();
                                slContentBlockContent.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                                slContentBlockContent.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                                slContentBlockContent.Children.Add(rb);


                                // The expander is titled with the raw header, even when line1 was
                                // taken from Bezeichnung or the address, so the title can be empty
                                // here.
                                TorreviaExpander torreviaEr = new TorreviaExpander(FontAwesome.FAUserCircle, contactHeader, slContentBlockContent);
                                torreviaEr.Expanded += (s, e) =>
                                {
                                };
                                addContainer(ContainerType.Content, torreviaEr);
                            }
                        } // Kontakt
                        else if (verwendung == ContactBlockVerwendung.Ansprechperson)
                        {
                            // Each contact person gets its own card with the header as title and
                            // line1 and line2 as lines; line1 may be empty here because this use
                            // enters the switch even without a headline.
                            Grid greContacts = GetContactGrid(verwendung, contactHeader, data, line1, line2);
                            SelveRo rb = new SelveRo();
                            rb.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                            rb.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                            rb.Thickness = 1;
                            rb.Radius = LayoutDimensions.Instance.reduzeFaktor * 14;
                            rb.Content = greContacts;

                            // slContacts is only created when null: the first Ansprechperson call
                            // builds the stack and adds one expander titled lblKontakte at the
                            // current position. Later calls only append cards to that stack, so
                            // they appear inside that earlier expander rather than at their own
                            // position.
                            if (slContacts == null)
                            {
                                slContacts = new VerticalStackLayout();
                                slContacts.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                                slContacts.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                                TorreviaExpander torreviaEr = new TorreviaExpander(FontAwesome.FAUserCircle, AppResourceTexts.lblKontakte, slContacts);
                                torreviaEr.Expanded += (s, e) =>
                                {
                                };
                                addContainer(ContainerType.Content, torreviaEr);
                            }
                            slContacts.Children.Add(rb);
                        } // Ansprechperson
                        break;
                }
            }

            // Extra rows follow for these three uses only, whether or not a main block was added
            // above, in this fixed order: site plan, phone 1, phone 2, e-mail, private e-mail,
            // PEC, web.
            if (verwendung == ContactBlockVerwendung.Kontakt || verwendung == ContactBlockVerwendung.AdresseLocation || verwendung == ContactBlockVerwendung.AdresseWeg )
            {
                // Only an Item whose exact type is eventmarktItem gets the site-plan row; derived
                // types do not.
                if (data.Item != null && data.Item.GetType() == typeof(eventmarktItem))
                {
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAMapAlt, AppResourceTexts.lblLageplan, true, null, null, true);
                    rid.Tapped += (s, e) =>
                    {
                        // The tap opens gsbyproduktkategorien for the item with
                        // DefaultListLayout.Karte as default layout.
                        OnSwitchContent(s, new LoadContentEventArgs()
                        {
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gsbyproduktkategorien,
                            SenderItem = data.Item,
                            DefaultLayoutTypId = DefaultListLayout.Karte
                        });
                    };
                    addContainer(ContainerType.Content, rid);
                }
                if (!string.IsNullOrEmpty(data.Telefon1))
                {
                    // On kiosk devices (KioskGnr not 0) the number is shown as not tappable.
                    // Dialling is also only attached on phones, so on tablets a number can look
                    // tappable and still have no action. The row takes no tap of its own
                    // (addTappedEvent false), so a tap on it reaches tgr.
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAPhoneFlip, data.Telefon1, (App.KioskGnr == 0), addTappedEvent: false);
                    if (DeviceInfo.Idiom == DeviceIdiom.Phone && App.KioskGnr == 0)
                    {
                        // The handler reads CommandParameter at tap time, so assigning it after
                        // subscribing works; the cast expects the ActionLoadEventArgs set just
                        // below.
                        var tgr = new TapGestureRecognizer();
                        tgr.Tapped += (sender, e) =>
                        {
                            OnSwitchContent(sender, (QuaroRix.Events.ActionLoadEventArgs)tgr.CommandParameter);
                        };
                        tgr.CommandParameter = new ActionLoadEventArgs()
                        {
                            TypeOfAction = ActionType.Telefon,
                            ActionValue = new ContactData() { Telefon1 = data.Telefon1 }
                        };
                        rid.GestureRecognizers.Add(tgr);
                    }
                    addContainer(ContainerType.Content, rid);
                }
                // The second number is built like the first and is passed in the Telefon1 field of
                // the action value, the same field the first number uses.
                if (!string.IsNullOrEmpty(data.Telefon2))
                {
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAPhoneFlip, data.Telefon2, (App.KioskGnr == 0), addTappedEvent: false);
                    if (DeviceInfo.Idiom == DeviceIdiom.Phone && App.KioskGnr == 0)
                    {
                        var tgr = new TapGestureRecognizer();
                        tgr.Tapped += (sender, e) =>
                        {
                            OnSwitchContent(sender, (QuaroRix.Events.ActionLoadEventArgs)tgr.CommandParameter);
                        };
                        tgr.CommandParameter = new ActionLoadEventArgs()
                        {
                            TypeOfAction = ActionType.Telefon,
                            ActionValue = new ContactData() { Telefon1 = data.Telefon2 }
                        };
                        rid.GestureRecognizers.Add(tgr);
                    }
                    addContainer(ContainerType.Content, rid);
                }
                // Mail rows get their tap on every device idiom, not only phones, as long as
                // KioskGnr is 0; the address goes into ContactData.EMail.
                if (!string.IsNullOrEmpty(data.EMail))
                {
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAEnvelope, data.EMail, (App.KioskGnr == 0), addTappedEvent: false);
                    if (App.KioskGnr == 0)
                    {
                        var tgr = new TapGestureRecognizer();
                        tgr.Tapped += (sender, e) =>
                        {
                            OnSwitchContent(sender, (QuaroRix.Events.ActionLoadEventArgs)tgr.CommandParameter);
                        };
                        tgr.CommandParameter = new ActionLoadEventArgs()
                        {
                            TypeOfAction = ActionType.Mail,
                            ActionValue = new ContactData() { EMail = data.EMail }
                        };
                        rid.GestureRecognizers.Add(tgr);
                    }
                    addContainer(ContainerType.Content, rid);
                }
                // The private address uses the same Mail action and the same EMail field as the
                // main address.
                if (!string.IsNullOrEmpty(data.EMailPrivat))
                {
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAEnvelope, data.EMailPrivat, (App.KioskGnr == 0), addTappedEvent: false);
                    if (App.KioskGnr == 0)
                    {
                        var tgr = new TapGestureRecognizer();
                        tgr.Tapped += (sender, e) =>
                        {
                            OnSwitchContent(sender, (QuaroRix.Events.ActionLoadEventArgs)tgr.CommandParameter);
                        };
                        tgr.CommandParameter = new ActionLoadEventArgs()
                        {
                            TypeOfAction = ActionType.Mail,
                            ActionValue = new ContactData() { EMail = data.EMailPrivat }
                        };
                        rid.GestureRecognizers.Add(tgr);
                    }
                    addContainer(ContainerType.Content, rid);
                }
                // The PEC address is also sent as a Mail action in the EMail field.
                if (!string.IsNullOrEmpty(data.PEC))
                {
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAEnvelope, data.PEC, (App.KioskGnr == 0), addTappedEvent: false);
                    if (App.KioskGnr == 0)
                    {
                        var tgr = new TapGestureRecognizer();
                        tgr.Tapped += (sender, e) =>
                        {
                            OnSwitchContent(sender, (QuaroRix.Events.ActionLoadEventArgs)tgr.CommandParameter);
                        };
                        tgr.CommandParameter = new ActionLoadEventArgs()
                        {
                            TypeOfAction = ActionType.Mail,
                            ActionValue = new ContactData() { EMail = data.PEC }
                        };
                        rid.GestureRecognizers.Add(tgr);
                    }
                    addContainer(ContainerType.Content, rid);
                }
                // The web row is tappable in every case, kiosk devices included, and passes the
                // raw Web string as action value rather than a ContactData.
                if (!string.IsNullOrEmpty(data.Web))
                {
                    var tgr = new TapGestureRecognizer();
                    tgr.Tapped += (sender, e) =>
                    {
                        OnSwitchContent(sender, (QuaroRix.Events.ActionLoadEventArgs)tgr.CommandParameter);
                    };
                    tgr.CommandParameter = new ActionLoadEventArgs()
                    {
                        TypeOfAction = ActionType.Web,
                        ActionValue = data.Web
                    };
                    // WebBez replaces the shown text when set; the tap still uses the Web value.
                    var rid = new TorreviaIconDetailtem(FontAwesome.FAGlobe, !string.IsNullOrEmpty(data.WebBez) ? data.WebBez : data.Web, true, addTappedEvent: false);
                    rid.GestureRecognizers.Add(tgr);
                    addContainer(ContainerType.Content, rid);
                }
            }
        }


    }
}
