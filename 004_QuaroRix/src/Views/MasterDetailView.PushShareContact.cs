/*
 * Builds the bottom sheets through which a detail view offers push subscriptions, a share link for
 * the loaded entry, and phone and mail contact buttons. Both subscription methods merge candidate
 * push tags with the tags stored locally for connection.Gnr and turn each tag into a switch that
 * starts on when the stored tag has a positive DataRecordId or on first start. They pass the
 * switch list and a save button to OnSwitchContent. Saving rewrites the local tags and raises an
 * empty filter sheet event, then sends TypoOnr interests to the server on a background task when a
 * session exists, and finally raises a PushTagSync action. getShareLink builds the URL from
 * _loaderData and connection, and asks the server for the domain when the entry belongs to another
 * Gnr.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using QuaroRix.Texts;


using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls.Xaml;
using Newtonsoft.Json;
using System.Net.Http.Headers;


namespace QuaroRix.Views
{
    public abstract partial class MasterDetailView : ViewContainer
    {
        #region Push Filter
        /// <summary>
        /// Shows one switch per entry of pushListInteressenVereine, sorted by Bezeichnung; when
        /// that list is null, no sheet event is raised at all.
        /// </summary>
        protected void ShowVereinPushAbo(gelbeseiteItem gsItemData, bool firstStart = false)
        {
            List<TorreviaPushSwitch> pushSwitches;
            if (gsItemData.pushListInteressenVereine != null)
            {
                // Tags stored for the current Gnr; an interest that matches one of them takes over
                // its stored DataRecordId and label, and so its starting switch state.
                List<pushTags> localPushTags = Data.SqlDatabase.gemeindePushList(connection.Gnr);

                List<pushTags> pushTagsToAdd = new();
                foreach (pushInteressenItem pushInteressenItem in gsItemData.pushListInteressenVereine.OrderBy(o => o.Bezeichnung))
                {
                    // A stored tag matches when its Onr is the interest's GsOnr, its TypoOnr is
                    // the interest's onr, and its HnrId is empty; when several match, the first
                    // one is used.
                    var pSel = localPushTags.Where(x => x.Onr == pushInteressenItem.GsOnr && x.TypoOnr == pushInteressenItem.onr && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();
                    
                    if (pSel == null)
                    {
                        // With no stored match, a new tag with the same Onr and TypoOnr is built
                        // for the current Gnr.
                        pSel = new pushTags()
                        {
                            Gnr = connection.Gnr,
                            TypoOnr = pushInteressenItem.onr,
                            Onr = pushInteressenItem.GsOnr,
                        };
                    }

                    // A stored label is kept; the interest's Bezeichnung only fills an empty one.
                    if (string.IsNullOrEmpty(pSel.Bez))
                    {
                        pSel.Bez = pushInteressenItem.Bezeichnung;
                    }

                    pushTagsToAdd.Add(pSel);

                }
                VerticalStackLayout layoutPushTags = new VerticalStackLayout();
                pushSwitches = new List<TorreviaPushSwitch>();
                foreach (pushTags pushTag in pushTagsToAdd)
                {

                    // The switch starts on when the tag has a stored record (DataRecordId above
                    // zero) or when firstStart is true, so on first start every switch is on. The
                    // tag itself is the Value, which the save handler reads back through
                    // selectedObj.Value.
                    TorreviaFilterObj filterObj1 = new TorreviaFilterObj()
                    {
                        IsSelected = pushTag.DataRecordId > 0 | firstStart,
                        Value = pushTag,
                    };

                    TorreviaPushSwitch uiSwitch = new TorreviaPushSwitch(pushTag.Bez, new List<TorreviaFilterObj>() { filterObj1 });
                    // Horizontal padding is the 16 spacing on each side, while half of the 12
                    // spacing goes above and half below, giving one 12 spacing of vertical padding
                    // per switch.
                    uiSwitch.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                    uiSwitch.VerticalOptions = LayoutOptions.Center;
                    pushSwitches.Add(uiSwitch);
                    layoutPushTags.Children.Add(uiSwitch);
                    // A gray separator line follows every switch, the last one included.
                    layoutPushTags.Children.Add(LayoutSettings.getLayoutLineColorGrays());

                }
                Grid buttonSpeichernLayout = new Grid()
                {
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                    new ColumnDefinition() { Width = GridLength.Star },
                    },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                    new RowDefinition() { Height = GridLength.Star },
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };

                TorreviaIconButton buttonSpeichern = new TorreviaIconButton(AppResourceTexts.lblSpeichern, null, null, null);
                // The handler captures pushSwitches, so it acts only on the switches built for
                // this sheet.
                buttonSpeichern.Tapped += (s, e) =>
                {
                    foreach (TorreviaPushSwitch riscb in pushSwitches)
                    {
                        // Each tag is deleted first and written again only when its switch is on,
                        // so turned-off tags leave the local table and turned-on tags are stored
                        // again.
                        SqlDatabase.gemeindePushTagDel((pushTags)riscb.selectedObj.Value);

                        if (riscb.IsToggled)
                        {
                            SqlDatabase.gemeindePushTagAdd((pushTags)riscb.selectedObj.Value);
                        }
                    }

                    // The empty filter sheet event is raised right after the local save and before
                    // any server call.
                    OnSwitchContent(s, new LoadBottomFilterSheetEventArgs());

                    if (!string.IsNullOrEmpty(connection.SessionId))
                    {
                        // Server updates run on a background task and the handler does not wait
                        // for it, so PushTagSync is raised only after that loop ends, from the
                        // task.
                        Task.Factory.StartNew(async () =>
                        {
                            foreach (TorreviaPushSwitch riscb in pushSwitches)
                            {
                                bool toggle = riscb.IsToggled;
                                pushTags pushItem = (pushTags)riscb.selectedObj.Value;

                                // A call that throws for one interest is caught, and the loop goes
                                // on with the remaining switches.
                                try
                                {
                                    // SessionId is checked again for each item while the task
                                    // runs; tags with no TypoOnr are stored locally but never
                                    // sent.
                                    if (!string.IsNullOrEmpty(connection.SessionId) && !string.IsNullOrEmpty(pushItem.TypoOnr))
                                    {
                                        // The switch state is sent whether it is true or false, so
                                        // turned-off interests are reported too.
                                        await connection.setInteresse(pushItem.TypoOnr, toggle);
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                            }

                            OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.PushTagSync });
                        });
                    }
                    else
                    {
                        // Without a session nothing is sent, and PushTagSync is raised at once in
                        // the tap handler.
                        OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.PushTagSync });
                    }

                };
                buttonSpeichernLayout.Add(buttonSpeichern);
                // The height is 8 plus the button's vertical padding plus twice the inner
                // top/bottom spacing plus the label font size; for example padding 10, spacing 12
                // and font size 16 give 8 + 10 + 24 + 16 = 58.
                buttonSpeichernLayout.HeightRequest = 8 + buttonSpeichern.Padding.VerticalThickness + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize); ;
                // The sheet gets the switch stack as Content and the save button row as
                // BottomContent under the lblAbonnieren title, and this view is the sender.
                OnSwitchContent(this, new LoadBottomFilterSheetEventArgs() { Meldung = AppResourceTexts.lblAbonnieren, Content = layoutPushTags, BottomContent = buttonSpeichernLayout });

            }
        }
        /// <summary>
        /// Offers three fixed tags (coupons, news, events) for the entry's Onr and OnrGnr, followed
        /// by any interest switches built as in ShowVereinPushAbo. Unlike that method, it raises
        /// the sheet event even when pushListInteressenVereine is null.
        /// </summary>
        protected void ShowBonusPushAbo(gelbeseiteItem gsItemData, bool firstStart = false)
        {
            // Gnr values passed with PushTagSync; only one Add exists, so the list holds at most
            // one referenced Gnr.
            List<int> gnrsToSync = new List<int>();
            List<pushTags> localPushTags = Data.SqlDatabase.gemeindePushList(connection.Gnr);

            // Tags stored under any Gnr other than the instance config's Gnr that point at this
            // same entry through OnrGnr and Onr.
            List<pushTags> referencedBonusMemberTags = Data.SqlDatabase.getAllPushTags().Where(w => w.Gnr != Tools.instanceConfig.Gnr && w.OnrGnr == gsItemData.onrGnrAsInt && w.Onr == gsItemData.onrAsInt).ToList();

            List<pushTags> localPushTagsToTemplate = null;
            List<pushTags> pushTagsToAdd = new List<pushTags>();

            // The referenced path needs a positive OnrGnr and at least one such tag; otherwise the
            // three fixed tags are built for the current Gnr.
            if (gsItemData.onrGnrAsInt > 0 && referencedBonusMemberTags.Any())
            {
                localPushTagsToTemplate = referencedBonusMemberTags;
                // When tags from several other Gnrs reference the entry, the Gnr of the first one
                // is used.
                int referencedGnr = referencedBonusMemberTags.FirstOrDefault().Gnr; // adding referenced defaults
                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = referencedGnr, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.Feed_Gutscheine, OnrGnr = gsItemData.onrGnrAsInt, Bez = AppResourceTexts.lblPushCoupons });
                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = referencedGnr, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.NEWS_LATEST, OnrGnr = gsItemData.onrGnrAsInt, Bez = AppResourceTexts.lblPushNews });
                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = referencedGnr, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.VERANSTALTUNGEN, OnrGnr = gsItemData.onrGnrAsInt, Bez = AppResourceTexts.lblPushVeranstaltungen });

                // The referenced Gnr is kept only when one of its tags for this entry is stored
                // (DataRecordId above zero) with one of the three FunktionTypId values. Otherwise
                // the candidates are rebuilt for connection.Gnr and matched against the local list
                // instead.
                if (!localPushTagsToTemplate.Any((x) => x.DataRecordId > 0 && x.Onr == gsItemData.onrAsInt && x.OnrGnr == gsItemData.onrGnrAsInt && pushTagsToAdd.Any((a) => a.FunktionTypId == x.FunktionTypId)))
                {
                    localPushTagsToTemplate = localPushTags;
                    pushTagsToAdd.Clear();
                    pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.Feed_Gutscheine, Bez = AppResourceTexts.lblPushCoupons });
                    pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.NEWS_LATEST, Bez = AppResourceTexts.lblPushNews });
                    pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.VERANSTALTUNGEN, Bez = AppResourceTexts.lblPushVeranstaltungen });
                }
                else if (!gnrsToSync.Contains(referencedGnr))
                {
                    // Only this branch adds a Gnr, so only the referenced path sends a list with
                    // PushTagSync.
                    gnrsToSync.Add(referencedGnr);  // if any local referenced ONrGnr or ONr was found we will sync this tags.
                }
            }
            else
            {
                // Reads the same list as localPushTags a second time.
                localPushTagsToTemplate = Data.SqlDatabase.gemeindePushList(connection.Gnr);
                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.Feed_Gutscheine, Bez = AppResourceTexts.lblPushCoupons });
                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.NEWS_LATEST, Bez = AppResourceTexts.lblPushNews });
                pushTagsToAdd.Add(new pushTags() { Onr = gsItemData.onrAsInt, Gnr = connection.Gnr, OnrGnr = gsItemData.onrGnrAsInt, FunktionTypId = (int)GEM2GO_FUNKTION_TYP_ID.VERANSTALTUNGEN, Bez = AppResourceTexts.lblPushVeranstaltungen });
            }

            List<pushTags> pushTagsToUi = new List<pushTags>();
            foreach (pushTags npt in pushTagsToAdd)
            {
                // A stored tag replaces the candidate when Onr, OnrGnr and FunktionTypId all
                // match. Gnr is not compared, so the chosen template list decides which Gnr's tag
                // appears.
                var pSel = localPushTagsToTemplate.Where(x => x.Onr == npt.Onr && x.OnrGnr == npt.OnrGnr && x.FunktionTypId == npt.FunktionTypId).FirstOrDefault();

                if (pSel == null)
                {
                    // Without a stored match the candidate itself is shown, keeping its Gnr and
                    // label.
                    pSel = npt;
                }

                if (string.IsNullOrEmpty(pSel.Bez))
                {
                    pSel.Bez = npt.Bez;
                }

                pushTagsToUi.Add(pSel);
            }

            // Interest switches follow the three fixed ones and are always matched against
            // connection.Gnr's tags, whichever path was taken above.
            if (gsItemData.pushListInteressenVereine != null)
            {
                foreach (pushInteressenItem pushInteressenItem in gsItemData.pushListInteressenVereine.OrderBy(o => o.Bezeichnung))
                {
                    var pSel = localPushTags.Where(x => x.Onr == pushInteressenItem.GsOnr && x.TypoOnr == pushInteressenItem.onr && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();

                    if(pSel == null)
                    {
                        pSel = new pushTags()
                        {
                            Gnr = connection.Gnr,
                            TypoOnr = pushInteressenItem.onr,
                            Onr = pushInteressenItem.GsOnr,
                        };
                    }

                    if (string.IsNullOrEmpty(pSel.Bez))
                    {
                        pSel.Bez = pushInteressenItem.Bezeichnung;
                    }

                    pushTagsToUi.Add(pSel);
                }
            }

            VerticalStackLayout layoutPushTags = new VerticalStackLayout();
            List<TorreviaPushSwitch> pushSwitches = new List<TorreviaPushSwitch>();
            foreach (pushTags pushTag in pushTagsToUi)
            {

                // Same start rule as the other sheet: on when stored (DataRecordId above zero) or
                // when firstStart is true.
                TorreviaFilterObj filterObj1 = new TorreviaFilterObj()
                {
                    IsSelected = pushTag.DataRecordId > 0 | firstStart,
                    Value = pushTag,
                };

                TorreviaPushSwitch uiSwitch = new TorreviaPushSwitch(pushTag.Bez, new List<TorreviaFilterObj>() { filterObj1 });
                uiSwitch.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                uiSwitch.VerticalOptions = LayoutOptions.Center;
                pushSwitches.Add(uiSwitch);
                layoutPushTags.Children.Add(uiSwitch);
                layoutPushTags.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            }
            Grid buttonSpeichernLayout = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                    new ColumnDefinition() { Width = GridLength.Star },
                    },
                RowDefinitions = new RowDefinitionCollection()
                    {
                    new RowDefinition() { Height = GridLength.Star },
                    },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };

            TorreviaIconButton buttonSpeichern = new TorreviaIconButton(AppResourceTexts.lblSpeichern, null, null, null);
            buttonSpeichern.Tapped += (s, e) =>
            {
                foreach (TorreviaPushSwitch riscb in pushSwitches)
                {
                    // Delete-then-add per switch as before; the fixed tags built here set no
                    // TypoOnr, so unless a stored template supplies one they are saved locally but
                    // skipped in the server loop.
                    SqlDatabase.gemeindePushTagDel((pushTags)riscb.selectedObj.Value);

                    if (riscb.IsToggled)
                    {
                        SqlDatabase.gemeindePushTagAdd((pushTags)riscb.selectedObj.Value);
                    }
                }


                OnSwitchContent(s, new LoadBottomFilterSheetEventArgs());

                if (!string.IsNullOrEmpty(connection.SessionId))
                {
                    Task.Factory.StartNew(async () =>
                    {
                        foreach (TorreviaPushSwitch riscb in pushSwitches)
                        {
                            bool toggle = riscb.IsToggled;
                            pushTags pushItem = (pushTags)riscb.selectedObj.Value;

                            try
                            {
                                if (!string.IsNullOrEmpty(connection.SessionId) && !string.IsNullOrEmpty(pushItem.TypoOnr))
                                {
                                    await connection.setInteresse(pushItem.TypoOnr, toggle);
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        // AdditionalValue carries the Gnr list only when it holds an entry, and is
                        // null otherwise.
                        OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.PushTagSync, AdditionalValue = (gnrsToSync.Count > 0 ? (object)gnrsToSync : null) });
                    });
                }
                else
                {
                    OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.PushTagSync, AdditionalValue = (gnrsToSync.Count > 0 ? (object)gnrsToSync : null) });
                }

            };
            buttonSpeichernLayout.Add(buttonSpeichern);
            buttonSpeichernLayout.HeightRequest = 8 + buttonSpeichern.Padding.VerticalThickness + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom) + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize); ;
            OnSwitchContent(this, new LoadBottomFilterSheetEventArgs() { Meldung = AppResourceTexts.lblAbonnieren, Content = layoutPushTags, BottomContent = buttonSpeichernLayout });

        }
        #endregion

        #region Teilen
        /// <summary>
        /// The server domain is used only when connection.Gnr is not a shell and the loaded entry
        /// has a positive DetailOnrGnr that differs from connection.Gnr; every other case uses the
        /// instance root domain.
        /// </summary>
        public virtual string getShareLink()
        {
            // Share Link with current loaded onr / gemeinde
            if (!App.IsShell(connection.Gnr) && _loaderData.DetailOnrGnr > 0 && _loaderData.DetailOnrGnr != connection.Gnr)
            {
                // we get loaded data from another zentero app we have to grap root domain
                Task<string> getRootDomain = Task<string>.Factory.StartNew(() =>
                    {
                        // Sends the getdomain request for the entry's OnrGnr and waits on its
                        // Result inside the task; the caller waits again on the task's Result
                        // below.
                        List<jsonGmdKonfig> resGmdKonfig = connection.getDataList<jsonGmdKonfig>("getdomain", new KeyValuePair<string, string>("onrgnr", _loaderData.DetailOnrGnr.ToString())).Result;

                        // Only a single result with a non-empty domain is accepted; a null list,
                        // an empty list, several results or an empty domain fall back to the
                        // instance root domain.
                        if (resGmdKonfig != null && resGmdKonfig.Count == 1 && !string.IsNullOrEmpty(resGmdKonfig[0].domain))
                        {
                            return resGmdKonfig[0].domain;
                        }
                        return Tools.instanceRootDomain;
                    });

                // On this path DetailOnrGnr is above zero, so the gnr segment is always
                // DetailOnrGnr; for example Funktion 5, DetailOnr 120, DetailOnrGnr 77 and
                // SprachId 1 give the fetched domain + "app/5/120/77/1".
                return getRootDomain.Result + "app/" + _loaderData.Funktion.ToString() + "/" + _loaderData.DetailOnr.ToString() + "/" + ((_loaderData.DetailOnrGnr > 0) ? _loaderData.DetailOnrGnr : connection.Gnr).ToString() + "/" + connection.SprachId.ToString();
            }
            // The link has the form root + "app/{Funktion}/{DetailOnr}/{gnr}/{SprachId}", where
            // gnr is DetailOnrGnr when that is above zero, otherwise connection.Gnr. For example,
            // Funktion 5, DetailOnr 120, DetailOnrGnr 0, Gnr 42 and SprachId 1 give root +
            // "app/5/120/42/1".
            return Tools.instanceRootDomain + "app/" + _loaderData.Funktion.ToString() + "/" + _loaderData.DetailOnr.ToString() + "/" + ((_loaderData.DetailOnrGnr > 0) ? _loaderData.DetailOnrGnr : connection.Gnr).ToString() + "/" + connection.SprachId.ToString();
        }
        #endregion

        #region Contact
        /// <summary>
        /// Raises the sheet event only when at least one phone number is non-empty; with only an
        /// email given, nothing is shown.
        /// </summary>
        private void LoadContactTelefonBottomSheet(string tel1, string tel2, string email)
        {
            if (!String.IsNullOrEmpty(tel1) || !String.IsNullOrEmpty(tel2))
            {
                VerticalStackLayout layoutMenue = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0)
                };

                // Phone buttons need KioskGnr 0 and the phone idiom, so on other devices the sheet
                // can open with no phone button at all.
                if (!String.IsNullOrEmpty(tel1) && App.KioskGnr == 0 && Microsoft.Maui.Devices.DeviceInfo.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Phone) {
                    BottomInfoSheetButton buttonTelefon1 = new BottomInfoSheetButton(tel1, FontAwesome.FAPhoneFlip, "ColorWhite");
                    buttonTelefon1.Tapped += delegate (object s, EventArgs e)
                    {
                        // Tapping raises a Telefon action with the number in ContactData.Telefon1.
                        OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.Telefon, ActionValue = new ContactData() { Telefon1 = tel1 } });
                    };
                    layoutMenue.Children.Add(buttonTelefon1);
                }

                if (!String.IsNullOrEmpty(tel2) && App.KioskGnr == 0 && Microsoft.Maui.Devices.DeviceInfo.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Phone)
                {
                    BottomInfoSheetButton buttonTelefon2 = new BottomInfoSheetButton(tel2, FontAwesome.FAPhoneFlip, "ColorWhite");
                    buttonTelefon2.Tapped += delegate (object s, EventArgs e)
                    {
                        // The second number is also passed as Telefon1, so both buttons reach the
                        // receiver in the same form.
                        OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.Telefon, ActionValue = new ContactData() { Telefon1 = tel2 } });
                    };
                    layoutMenue.Children.Add(buttonTelefon2);
                }

                // The mail button needs KioskGnr 0 but does not depend on the device idiom.
                if (!String.IsNullOrEmpty(email) && App.KioskGnr == 0)
                {
                    BottomInfoSheetButton buttonMail = new BottomInfoSheetButton(email, FontAwesome.FAEnvelope, "ColorWhite");
                    buttonMail.Tapped += delegate (object s, EventArgs e)
                    {
                        OnSwitchContent(s, new ActionLoadEventArgs() { TypeOfAction = ActionType.Mail, ActionValue = new ContactData() { EMail = email } });
                    };
                    layoutMenue.Children.Add(buttonMail);
                }

                // The sheet stays open (AutoHide false), is grey with an empty icon, and always
                // uses the actionTelefon title, whichever buttons were added.
                LoadBottomInfoSheetEventArgs bsea = new LoadBottomInfoSheetEventArgs() { Content = layoutMenue, AutoHide = false, FAMeldungIcon = "", EStatus = LoadBottomInfoSheetEventArgs.Status.Grey, Meldung = AppResourceTexts.actionTelefon };
                OnSwitchContent(this, bsea);
            }

        }

        private void LoadContactBottomSheet()
        {

        }
        #endregion
    }
}
