/*
 * Builds a settings page for the assistant: a greeting, a language combo, a language-level combo,
 * a disclaimer link, an optional back button, a delete-chat-history button and, in initial setup,
 * a continue button. loadDetailData first blocks until the assistant texts are loaded, then adds
 * each control as a container in page order. Both combos write their choice to the settings
 * database as soon as it changes. Changing the language also reloads the texts on a background
 * task and then, on the main thread, relabels the title, the greeting, the combos and the buttons.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    /// <summary>
    /// Settings detail page whose content is created entirely in loadDetailData rather than in the
    /// constructor.
    /// </summary>
    public class kiSettingsDetailView : MasterDetailView
    {

        #region property ints

        private readonly busyIndicatorView _busyLoader;

        /// <summary>
        /// Created in loadDetailData; the language handler relabels this combo after the texts
        /// reload.
        /// </summary>
        private TorreviaFilterCombo _comboSprache;
        /// <summary>
        /// Stays null until the level section of loadDetailData has run, which is why the language
        /// handler checks it before rebuilding its items.
        /// </summary>
        private TorreviaFilterCombo _comboSprachNiveau;

        private double _curWidth = 0;

        /// <summary>
        /// When true, no back button is added, and a continue button stores both choices and opens
        /// a chat.
        /// </summary>
        private bool initialSetup = false;
        #endregion


        public kiSettingsDetailView(busyIndicatorView busyLoader, bool initialSetup) : base(false)
        {

            _busyLoader = busyLoader;
            this.initialSetup = initialSetup;

        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Only positive widths that differ from the last recorded one are stored, so zero-size
            // passes and repeated allocations leave _curWidth unchanged.
            if (width > 0 && width != _curWidth)
            {
                _curWidth = width;
            }
        }
        /// <summary>
        /// The locals declared here are captured by the language handler before they are assigned;
        /// they are filled in further down, and btnBack stays null in initial setup.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            TorreviaIconListItem disclaimer = null;
            TorreviaIconButton btnDelChatHistory = null;
            TorreviaIconButton btnBack = null;

            // .Result blocks this call until the texts are loaded, so every GetCopilotTextById
            // call below reads the loaded set.
            _ = Tools.LoadCopilotTexts(connection).Result;

            LoadStartElements(null, string.Format(Tools.GetCopilotTextById("304116916"), Tools.CopilotText));

            TorreviaWebView wvr = new(false, false);
            // Falls back to the resource greeting when no text exists for this id.
            string txt = Tools.GetCopilotTextById("304116917");
            if (string.IsNullOrEmpty(txt))
                txt = AppResourceTexts.txtKISettingsGreeting;

            // The inner Format fills {0} with the assistant name, and the outer one wraps the
            // result in a paragraph; for example "Hi {0}" with name X becomes "<p>Hi X</p>".
            txt = string.Format("<p>{0}</p>", string.Format(txt, Tools.Gem2GoCopilotText));

            wvr.HtmlBodyContent = txt;
            addContainer(ContainerType.FullWidth, wvr, true);

            #region combo sprache
            int numSelectedSprache = 0;
            bool searchforSelected = false;

            // Falls back to "de" when no language has been stored yet.
            string selLang = SqlDatabase.getSetting(0, Sql.userSetting.SettingType.CopilotLanguage, "de");

            List<TorreviaFilterObj> availSprachen = new List<TorreviaFilterObj>();
            foreach (TorreviaFilterObj avail in Tools.GetCopilotLanguages())
            {
                // Counts the entries that come before the first one whose Value matches the stored
                // language; once the match is found the flag stops the counting. For example, with
                // [de, en, fr] and "en" stored, de raises the index to 1, en sets the flag, and
                // the index stays 1.
                if (!searchforSelected && (string)avail.Value != selLang)
                    numSelectedSprache++;
                else
                    searchforSelected = true;

                // New objects are built here, so IsSelected is set on these copies and not on the
                // objects returned by GetCopilotLanguages.
                availSprachen.Add(new TorreviaFilterObj()
                {
                    Value = avail.Value,
                    Text = avail.Text
                });
            }

            // With no match the index would equal the list length, so it is reset to the first
            // entry; an empty language list would make the indexing below throw.
            if (searchforSelected == false)
                numSelectedSprache = 0;

            availSprachen[numSelectedSprache].IsSelected = true;

            _comboSprache = new TorreviaFilterCombo(Tools.GetCopilotTextById("304116918"), availSprachen);
            _comboSprache.SwitchContent += OnSwitchContent;
            // Stores the new language at once and clears the cached texts, so the reload below
            // starts from an empty set.
            _comboSprache.SelectionChanged += (s, ev) =>
            {
                selLang = (string)_comboSprache.SelectedItem.Value;
                SqlDatabase.setSetting(0, Sql.userSetting.SettingType.CopilotLanguage, selLang);
                Tools.copilotTexts = null;

                // The reload runs off the UI thread; StartNew with an async lambda completes at
                // its first await, and the discarded task is never observed.
                _ = Task.Factory.StartNew(async () =>
                {
                    //texte von der selected Sprache laden
                    await Tools.LoadCopilotTexts(connection);

                    string text = Tools.GetCopilotTextById("304116917");

                    if (string.IsNullOrEmpty(text))
                        text = "Willkommen beim {0}.<br/ >Stelle zuerst die Sprache und das Sprachniveau ein.";

                    text = string.Format("<p>{0}</p>", string.Format(text, Tools.Gem2GoCopilotText));

                    // All control updates are sent back to the main thread, because the
                    // surrounding code runs on a worker thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        SetPageTitle(string.Format(Tools.GetCopilotTextById("304116916"), Tools.CopilotText));
                        wvr.HtmlBodyContent = text;

                        //lbl beschriften
                        _comboSprache.titel.Text = Tools.GetCopilotTextById("304116918");

                        //niveaus neu laden
                        if (_comboSprachNiveau != null)
                        {
                            // Same search as the initial level list, so that the level names and
                            // hints show in the new language while the stored level stays
                            // selected.
                            int numSelected = 0;
                            bool searchforSelectedNiveau = false;

                            int selSprachNiveau = SqlDatabase.getSetting(0, Sql.userSetting.SettingType.CopilotNiveau, 1);

                            List<TorreviaFilterObj> avails = new List<TorreviaFilterObj>();
                            foreach (TorreviaFilterObj avail in Tools.GetCopilotNiveau())
                            {
                                if (!searchforSelectedNiveau && (int)avail.Value != selSprachNiveau)
                                    numSelected++;
                                else
                                    searchforSelectedNiveau = true;

                                avails.Add(new TorreviaFilterObj()
                                {
                                    Value = (int)avail.Value,
                                    Text = avail.Text,
                                    Hint = avail.Hint
                                });
                            }

                            // With no match the second entry is selected, so this needs at least
                            // two levels.
                            if (searchforSelectedNiveau == false)
                                numSelected = 1;

                            avails[numSelected].IsSelected = true;

                            // Replaces the combo's items with the freshly labelled list.
                            _comboSprachNiveau.Source = avails;
                            _comboSprachNiveau.titel.Text = Tools.GetCopilotTextById("304116919"); //lbl beschriften
                        }
                        // These null checks cover controls that were never created, such as
                        // btnBack in initial setup.
                        if (disclaimer != null)
                        {
                            disclaimer.lbl.Text = Tools.GetCopilotTextById("304116920");
                        }
                        if (btnBack != null)
                        {
                            btnBack.buttonLabel.Text = Tools.GetCopilotTextById("304116934");
                        }
                        if (btnDelChatHistory != null)
                        {
                            btnDelChatHistory.buttonLabel.Text = Tools.GetCopilotTextById("304116921");
                        }
                    });
                });
            };

            addContainer(ContainerType.Content, _comboSprache);


            //Trennlinie
            addContainer(ContainerType.FullWidth, LayoutSettings.getLayoutLineColorGrays(), false, false);

            #endregion

            #region combo Sprachniveau
            int numSelectedSprachNiveau = 0;
            bool searchforSelected1 = false;

            // Falls back to level 1 when nothing has been stored yet.
            int copilotNiveau = SqlDatabase.getSetting(0, Sql.userSetting.SettingType.CopilotNiveau, 1);

            List<TorreviaFilterObj> avaiNiveaus = new List<TorreviaFilterObj>();
            foreach (TorreviaFilterObj avaiNiveau in Tools.GetCopilotNiveau())
            {
                // Finds the index of the stored level the same way as the language search; for
                // example, with values [0, 1, 2] and 2 stored, the index is 2.
                if (!searchforSelected1 && (int)avaiNiveau.Value != copilotNiveau)
                    numSelectedSprachNiveau++;
                else
                    searchforSelected1 = true;

                avaiNiveaus.Add(new TorreviaFilterObj()
                {
                    Value = (int)avaiNiveau.Value,
                    Text = avaiNiveau.Text,
                    Hint = avaiNiveau.Hint
                });
            }

            // Unlike the language combo, a level with no match selects index 1, the second entry,
            // instead of the first.
            if (searchforSelected1 == false)
                numSelectedSprachNiveau = 1;

            avaiNiveaus[numSelectedSprachNiveau].IsSelected = true;

            _comboSprachNiveau = new TorreviaFilterCombo(Tools.GetCopilotTextById("304116919"), avaiNiveaus);
            _comboSprachNiveau.SwitchContent += OnSwitchContent;
            _comboSprachNiveau.SelectionChanged += (s, ev) =>
            {
                // Each selection is written to the database immediately, without waiting for a
                // confirm step.
                copilotNiveau = (int)_comboSprachNiveau.SelectedItem.Value;
                SqlDatabase.setSetting(0, Sql.userSetting.SettingType.CopilotNiveau, copilotNiveau);
            };

            addContainer(ContainerType.Content, _comboSprachNiveau);

            //Trennlinie
            addContainer(ContainerType.FullWidth, LayoutSettings.getLayoutLineColorGrays(), false, false);
            #endregion

            #region Disclaimer

            disclaimer = new TorreviaIconListItem(null, Tools.GetCopilotTextById("304116920"), LayoutSettings.IconTextLabelLayout.None, true);
            disclaimer.GridContentPadding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
            // Tapping the disclaimer asks the host to open the generic view with the
            // copilotDisclaimer function.
            disclaimer.Tapped += (s,e) => { OnSwitchContent(s, new Events.LoadContentEventArgs() { Target = Events.LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.copilotDisclaimer }); };
            addContainer(ContainerType.FullWidth, disclaimer, false, false);
            #endregion

            #region Button Back
            if (!initialSetup)
            {
                btnBack = new TorreviaIconButton(Tools.GetCopilotTextById("304116934"));
                // The lambda is marked async but awaits nothing; it only queues OnGoBack(null) on
                // the main thread.
                btnBack.Tapped += async (sender, e) => { MainThread.BeginInvokeOnMainThread(() => OnGoBack(null)); };
                addContainer(ContainerType.Content, btnBack, true, false);
            }
            #endregion

            #region Button del ChatHistory
            btnDelChatHistory = new TorreviaIconButton(Tools.GetCopilotTextById("304116921"), null, "ColorWhite", "ColorPrimary");
            // A one-unit outline whose stroke is bound to the theme's primary colour, so it
            // follows theme changes.
            btnDelChatHistory.buttonBorder.Thickness = 1;            
            btnDelChatHistory.buttonBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
            // Builds a confirmation sheet each time the button is tapped; nothing is deleted until
            // Yes is chosen.
            btnDelChatHistory.Tapped += async (sender, e) =>
            {
                // AutoHide is false, so the sheet stays open until one of its buttons raises a new
                // switch.
                Events.LoadBottomInfoSheetEventArgs infoSheet = new Events.LoadBottomInfoSheetEventArgs()
                {
                    Meldung = Tools.GetCopilotTextById("304116912"),
                    FAMeldungIcon = FontAwesome.FACheckCircle,
                    AutoHide = false,
                    EStatus = Events.LoadBottomInfoSheetEventArgs.Status.Green
                };

                StackLayout slContent = new StackLayout()
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                TextLabel lblFrage = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung, null, false);
                lblFrage.Text = Tools.GetCopilotTextById("304117226");
                lblFrage.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                                 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot));
                lblFrage.VerticalTextAlignment = TextAlignment.Center;
                slContent.Children.Add(lblFrage);

                Grid gridButtons = new Grid()
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Two equal star columns in one auto-height row place Yes and No side by side,
                // with a gap of half of FeedSpacing12.
                gridButtons.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
                gridButtons.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
                gridButtons.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                gridButtons.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2;

                BottomInfoSheetButton btnJa = new BottomInfoSheetButton(Tools.GetCopilotTextById("304116914"), FontAwesome.FAChevronRight, "ColorWhite", true);
                btnJa.Tapped += (s, ev) =>
                {
                    // Removes every stored chat entry for Tools.instanceConfig.Gnr, then replaces
                    // the sheet with one that carries the confirmation message.
                    SqlDatabase.deleteAllCopilotChatHistory(Tools.instanceConfig.Gnr);
                    OnSwitchContent(this, new Events.LoadBottomInfoSheetEventArgs() { Meldung = Tools.GetCopilotTextById("304117227"),
                                                                                     });
                };
                gridButtons.Add(btnJa, 0, 0);

                BottomInfoSheetButton btnNein = new BottomInfoSheetButton(Tools.GetCopilotTextById("304116915"), FontAwesome.FAChevronRight, "ColorWhite", true);
                btnNein.Tapped += (s, ev) =>
                {
                    // No deletes nothing and raises a bottom sheet switch with empty arguments.
                    OnSwitchContent(this, new Events.LoadBottomInfoSheetEventArgs());
                };
                gridButtons.Add(btnNein, 1, 0);

                slContent.Children.Add(gridButtons);
                infoSheet.Content = slContent;

                // The nested dispatch runs the switch only after two passes through the
                // main-thread queue.
                MainThread.BeginInvokeOnMainThread(() => MainThread.BeginInvokeOnMainThread(() => OnSwitchContent(this, infoSheet)));
            };
            addContainer(ContainerType.Content, btnDelChatHistory);

            if (initialSetup)
            {
                TorreviaIconButton btn = new TorreviaIconButton(Texts.AppResourceTexts.lblWeiter) { Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                                                                                                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                                                                                                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                                                                                                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)) };
                // Each time a positive height is reported, that height is subtracted again from
                // the scroll view's current height request, making room for the button.
                btn.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == VisualElement.HeightProperty.PropertyName && btn.Height > 0)
                    {
                        scrollView.HeightRequest = scrollView.HeightRequest - btn.Height;
                    }
                };
                // Stores both current combo selections once more before leaving, then moves on to
                // the next step.
                btn.Tapped += async (sender, e) =>
                {
                    selLang = (string)_comboSprache.SelectedItem.Value;
                    SqlDatabase.setSetting(0, Sql.userSetting.SettingType.CopilotLanguage, selLang);

                    copilotNiveau = (int)_comboSprachNiveau.SelectedItem.Value;
                    SqlDatabase.setSetting(0, Sql.userSetting.SettingType.CopilotNiveau, copilotNiveau);

                    // Next step depends on how the page was opened: the chat it stood in for
                    // (explanation or knowledge chat) opens now, passing the source item on.
                    OnSwitchContent(this, new Events.LoadContentEventArgs()
                    {
                        TargetFunktion = (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.copilotExplanation ? Gem2GoHttpConnection.Gem2GoFunktion.copilotExplanation : Gem2GoHttpConnection.Gem2GoFunktion.copilotChat),
                        Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
                        SourceItemData = data.SourceItem
                    });
                };
                // Polls every 25 ms until the delete button has a positive height, and only then
                // appends the continue button to slMain on the main thread; if that height never
                // turns positive, the loop keeps waiting.
                _ = Task.Factory.StartNew(async () =>
                {
                    while (btnDelChatHistory.Height <= 0)
                    {
                        await Task.Delay(25);
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        slMain.Children.Add(btn);
                    });
                });
            }

            #endregion
        }

    }
}
