#if IOS
using UIKit;
#endif
#if ANDROID
using Android.Graphics.Drawables;
using AndroidX.RecyclerView.Widget;
#endif

using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Maui.CollectionView;
using DevExpress.Maui.Core;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Newtonsoft.Json;
using SkiaSharp;
using static QuaroRix.Json.jsonCopilot;
using static QuaroRix.BelraZo.TorreviaChat;

namespace QuaroRix.Views
{
    public class copilotChatDetailView: MasterDetailView
    {

        private CopilotLanguageLevel eCopilotLanguageLevel = CopilotLanguageLevel.Plain;
        private CopilotOutputLanguage eCopilotOutputLanguage = CopilotOutputLanguage.De;
        private bool enableSubmit = true;
        
        private TorreviaChat submit;
        private RangeObservableCollection<itemBase> Items { get; set; }

        private double curWidth;
        private double curHeight;

        private jsonCopilotExplanationRequest req;
        private List<copilotItem> copilotItems = new List<copilotItem>();

        private int FileId = int.MinValue;
        private string subUrl = "api/copilot/chat";
        private Gem2GoHttpConnection connection;
        // flowdirection
        private FlowDirection flowDirection = FlowDirection.LeftToRight;

        private jsonCopilot jCopilot;

        bool isExplanation = false;
        indicatorItem loadingItem = new indicatorItem();
        busyIndicatorView busyIndicatorView;
        TorreviaDXCollectionView collectionViewList;
        bool clearItems = true;
        bool collectionViewIsLoaded = false;
        dateiItem senderItem;
        Gem2GoHttpConnection.Gem2GoFunktion senderTargetFunktion;
        bool collectionViewHeightLoaded = false;

        public copilotChatDetailView(busyIndicatorView busyIndicatorView, bool isExplanation) : base(false, null, true, false)
        {
            this.isExplanation = isExplanation;
            this.busyIndicatorView = busyIndicatorView;

            Items = new RangeObservableCollection<itemBase>();
            Items.CollectionChanged += Items_CollectionChanged;
        }

        public override bool OnBackButtonPressed()
        {
            StopMedia();

            return base.OnBackButtonPressed();
        }

        bool isInitalized = false;

        protected override async void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            this.connection = connection;
            if (isExplanation)
            {
                FileId = data != null ? data.DetailOnr : int.MinValue;
                subUrl = "api/copilot/explanation/" + FileId.ToString();
            }
            else if (connection.PlayerOnr > 0)
                subUrl = "api/copilot/chat?playeronr=" + connection.PlayerOnr.ToString();

            _ = Tools.LoadCopilotTexts(connection).Result;

            // load language and niveau from settings
            string sLanguage = SqlDatabase.getSetting<string>(0, userSetting.SettingType.CopilotLanguage, "de");
            int sNiveau = SqlDatabase.getSetting<int>(0, userSetting.SettingType.CopilotNiveau, 1);

            if (Enum.IsDefined(typeof(CopilotLanguageLevel), sNiveau))
            {
                eCopilotLanguageLevel = (CopilotLanguageLevel)sNiveau;
            }
            if (!Enum.TryParse(sLanguage, true, out eCopilotOutputLanguage))
            {
                eCopilotOutputLanguage = CopilotOutputLanguage.De;
            }
            if (eCopilotOutputLanguage == CopilotOutputLanguage.Ar || eCopilotOutputLanguage == CopilotOutputLanguage.Fa)
                flowDirection = FlowDirection.RightToLeft;
            else
                flowDirection = FlowDirection.LeftToRight;
            
            var header = Tools.Gem2GoCopilotText;

            if (data != null && data.SourceItem != null && data.SourceItem.GetType() == typeof(dateiItem))
            {
                header = ((dateiItem)data.SourceItem).Title;
                this.senderTargetFunktion = ((dateiItem)data.SourceItem).senderTargetFunktion;

                var senderItem = ((dateiItem)data.SourceItem).senderItem;
                if (senderItem != null)
                {
                    this.senderItem = new dateiItem();
                    this.senderItem.bez = senderItem.Title;
                    this.senderItem.Foto = senderItem.Image;
                    this.senderItem.id = senderItem.id;
                    string objlink = senderItem.getObjektlinkUrl();
                    if (!string.IsNullOrEmpty(objlink))
                    {
                        try
                        {
                            this.senderItem.onr = int.Parse(Regex.Match(objlink, @"onr=(\d+)").Groups[1].Value).ToString();
                            int onrGnrTmp = 0;
                            Match matchOnrGnr = Regex.Match(objlink, @"onrgnr=(\d+)");
                            if (matchOnrGnr.Success && int.TryParse(matchOnrGnr.Groups[1].Value, out onrGnrTmp))
                            {
                                this.senderItem.onrgnr = onrGnrTmp.ToString();
                            }
                            this.senderTargetFunktion = (Gem2GoHttpConnection.Gem2GoFunktion)Enum.Parse(typeof(Gem2GoHttpConnection.Gem2GoFunktion), Regex.Match(objlink, @"category=(\w+)").Groups[1].Value);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(e.ToString());
                        }
                    }
                    else
                    {
                        this.senderItem.onr = senderItem.onr;
                        this.senderItem.onrgnr = senderItem.onrgnr;
                    }
                }
            }

            LoadStartElements(null, header, null, !hasActionBarItems(), false, true, null, false, null);
            AddInfoHeader(new LoadContentEventArgs()
            {
                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.copilotDisclaimer
            });

            // JSON BUILD
            jCopilot = new jsonCopilot();
            jCopilot.outputLanguage = eCopilotOutputLanguage;
            jCopilot.languageLevel = eCopilotLanguageLevel;

            req = new jsonCopilotExplanationRequest();
            req.outputLanguage = jCopilot.outputLanguage;
            req.languageLevel = jCopilot.languageLevel;
            req.markdownResponse = true;
            req.messages = new List<CopilotMessage>();

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (!isInitalized)
                {
                    isInitalized = true;

                    collectionViewList = new TorreviaDXCollectionView()
                    {
                        SelectionMode = Microsoft.Maui.Controls.SelectionMode.None
                    };

                    collectionViewList.ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
                    collectionViewList.Loaded += (s, e) =>
                    {
                        this.collectionViewIsLoaded = true;
                    };

                    collectionViewList.ItemsUpdatingScrollMode = Microsoft.Maui.Controls.ItemsUpdatingScrollMode.KeepLastItemInView;
                    collectionViewList.ItemsLayout = new Microsoft.Maui.Controls.LinearItemsLayout(Microsoft.Maui.Controls.ItemsLayoutOrientation.Vertical) { ItemSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) };
                    collectionViewList.SetBinding(
                        DXCollectionView.ItemsSourceProperty,
                        new Binding()
                        {
                            Source = Items,
                            Mode = BindingMode.OneTime
                        });

                    collectionViewList.BackgroundColor = Colors.Transparent;

                    collectionViewList.SelectionChanged += (sender, e) =>
                    {

                    };

                    CopilotChatTemplateSelector cts = new CopilotChatTemplateSelector();
                    cts.AssistentTemplate = ChatTemplate(true, false);
                    cts.AssistentTemplateWithReferences = ChatTemplate(true, true);
                    cts.UserTemplate = ChatTemplate(false, false);
                    cts.HeaderTemplate = DisclaimerTemplate();
                    cts.IndicatorTemplate = IndicatorTemplate();
                    cts.DetailItemTemplate = DetailItemTemplate();
                    collectionViewList.ItemTemplate = cts;

                    // height / width
                    collectionViewList.HeightRequest = (int)(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - (2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar)) - LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar));
                    collectionViewList.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;

                    this.slMain.Children.Add(collectionViewList);

                    submit = new TorreviaChat(null, null, null, true, this.slMain);
                    submit.Completed += (s, e) =>
                    {
                        submit.SetUnfocus();
                    };
                    submit.SubmitTapped += (s, e) =>
                    {
                        submit.SetUnfocus();

                        if (this.enableSubmit && !string.IsNullOrWhiteSpace(submit.input.Text))
                        {
                            enableSubmit = false;
                            submit.imgBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDeactivated)));

                            Task.Factory.StartNew(async () =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    submit.popSound.Play();
                                });
                            });

                            var question = submit.input.Text;
                            submit.input.Text = "";

                            SendQuestion(question);
                        }

                    };
                    this.slMain.Children.Add(submit);
                }

                // change from current setting
                submit.input.FlowDirection = flowDirection;

                Task.Factory.StartNew(async () =>
                {
                    clearItems = true;

                    while (this.submit.Height <= 10 || this.slMain.Height <= 20 || this.alRootLayout.Height <= 20)
                    {
                        await Task.Delay(25);
                    }

                    var finalHeight = (LayoutDimensions.Instance.isLandscape ? this.alRootLayout.Height : this.slMain.Height) - (this.slTopBar.IsVisible ? LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) : 0) - this.submit.Height;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        collectionViewList.HeightRequest = finalHeight;

                        collectionViewHeightLoaded = true;

                        CopilotChatTemplateSelector cts = new CopilotChatTemplateSelector();
                        cts.AssistentTemplate = ChatTemplate(true, false);
                        cts.AssistentTemplateWithReferences = ChatTemplate(true, true);
                        cts.UserTemplate = ChatTemplate(false, false);
                        cts.HeaderTemplate = DisclaimerTemplate();
                        cts.IndicatorTemplate = IndicatorTemplate();
                        cts.DetailItemTemplate = DetailItemTemplate();
                        collectionViewList.ItemTemplate = cts;

                        Items.Clear();
                        clearItems = false;

                        Task.Factory.StartNew(async () =>
                        {
                            copilotItems = SqlDatabase.GetCopilotChatHistory(FileId, connection.Gnr, eCopilotOutputLanguage);

                            // Delete Copilot Chat History older than 1 day
                            if (copilotItems != null && copilotItems.Count > 0)
                            {
                                DateTime minimumDate = App.KioskGnr <= 0 ? DateTime.UtcNow.Date.AddDays(-1) : DateTime.MaxValue;
                                if (copilotItems.Any(a => a.Timestamp.Date < minimumDate))
                                {
                                    SqlDatabase.deleteCopilotChatHistory(FileId, connection.Gnr);
                                    copilotItems.Clear();
                                }
                            }

                            // prepare new
                            if (copilotItems == null || copilotItems.Count <= 0)
                            {
                                copilotItems = new List<copilotItem>();
                                CopilotMessage mes_p = new CopilotMessage(connection.Gnr, FileId);
                                if (isExplanation)
                                {
                                    mes_p.role = CopilotRole.Assistant;
                                    mes_p.content = string.Format(Tools.CopilotFirstExplanationQuestion(jCopilot.outputLanguage), Tools.Gem2GoCopilotText);
                                }
                                else
                                {
                                    mes_p.role = CopilotRole.Assistant;
                                    mes_p.content = string.Format(Tools.CopilotFirstKnowledgeAnswer(jCopilot.outputLanguage), Tools.Gem2GoCopilotText);
                                }

                                copilotItem copilotItemReq_p = new copilotItem();
                                copilotItemReq_p.loadJsonFromCopilotMessage(jCopilot, mes_p);
                                if (isExplanation)
                                    SqlDatabase.copilotItemAdd(copilotItemReq_p);

                                copilotItems.Add(copilotItemReq_p);
                            }

                            int index = 0;
                            if (copilotItems.Count > 0)
                            {
                                foreach (copilotItem mes_p in copilotItems)
                                {
                                    // filling request with history, but skip leading assistant messages
                                    if (index != 0 || mes_p.Role != CopilotRole.Assistant)
                                    {
                                        req.messages.Add(new CopilotMessage(connection.Gnr, FileId)
                                        {
                                            content = mes_p.Content,
                                            role = mes_p.Role
                                        });

                                        index++;
                                    }
                                }
                            }

                            while (!this.collectionViewHeightLoaded || this.submit.imgBorder == null || this.clearItems)
                            {
                                await Task.Delay(25);
                            }

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                if (senderItem != null && senderTargetFunktion != Gem2GoHttpConnection.Gem2GoFunktion.none)
                                    Items.Add(senderItem);
                                Items.Add(new textItem());
                                Items.AddRange(copilotItems, System.Collections.Specialized.NotifyCollectionChangedAction.Add);

                                if (copilotItems.Count == 1 && isExplanation)
                                {
                                    // loading
                                    enableSubmit = false;
                                    submit.imgBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDeactivated)));
                                    Items.Add(loadingItem);

                                    Task.Factory.StartNew(async () =>
                                    {
                                        JsonCopilotExplanationResponse response = await connection.postDataIOEntry<JsonCopilotExplanationResponse>(subUrl
                                            , new StringContent(JsonConvert.SerializeObject(req), Encoding.UTF8, "application/json")
                                        );

                                        if (response == null || response.answer == null)
                                        {
                                            response = new JsonCopilotExplanationResponse();
                                            response.answer = new Answer();
                                            response.answer.role = CopilotRole.System;
                                            response.answer.content = Tools.GetCopilotTextById("304116966");
                                        }

                                        copilotItem? copilotItem = null;
                                        if (response != null && response.answer != null)
                                        {
                                            CopilotMessage mes_a = new CopilotMessage(connection.Gnr, FileId);
                                            mes_a.role = response.answer.role;
                                            mes_a.content = response.answer.content;

                                            bool isSystem = response.answer.role == CopilotRole.System;

                                            if (!isSystem)
                                                req.messages.Add(mes_a);

                                            copilotItem = new copilotItem();
                                            copilotItem.loadJsonFromCopilotMessage(jCopilot, mes_a);

                                            if (response.answer.references != null && response.answer.references.Any())
                                            {
                                                copilotItem.References = JsonConvert.SerializeObject(response.answer.references);
                                            }

                                            SqlDatabase.copilotItemAdd(copilotItem);

                                            copilotItems.Add(copilotItem);
                                        }

                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            this.enableSubmit = true;
                                            submit.imgBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));

                                            Items.Remove(loadingItem);
                                            if (copilotItem != null)
                                                Items.Add(copilotItem);
                                        });

                                        await Task.Delay(250);

                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            ScrollTo(false);
                                        });

                                    });
                                }
                                else
                                {
                                    Task.Factory.StartNew(async () =>
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            ScrollTo(true);
                                        });
                                    });
                                }
                            });
                        });
                    });
                });
            });
        }

        private void LoadChat(Gem2GoHttpConnection connection)
        {

        }

        private void SendQuestion(string question)
        {
            CopilotMessage mes = new CopilotMessage(connection.Gnr, FileId);
            mes.role = CopilotRole.User;
            mes.content = question;

            req.messages.Add(mes);

            copilotItem copilotItemReq = new copilotItem();
            copilotItemReq.loadJsonFromCopilotMessage(jCopilot, req.messages.LastOrDefault());

            copilotItems.Add(copilotItemReq);

            MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.Add(copilotItemReq);

                // loading
                Items.Add(loadingItem);

                ScrollTo(false);
            });

            Task.Factory.StartNew(async () =>
            {
                JsonCopilotExplanationResponse response = await connection.postDataIOEntry<JsonCopilotExplanationResponse>(this.subUrl
                    , new StringContent(JsonConvert.SerializeObject(req), Encoding.UTF8, "application/json")
                );

                copilotItem copilotItem = null;
                if (response == null || response.answer == null)
                {
                    response = new JsonCopilotExplanationResponse();
                    response.answer = new Answer();
                    response.answer.role = CopilotRole.System;
                    response.answer.content = Tools.GetCopilotTextById("304116966");
                }

                if (response != null && response.answer != null)
                {
                    CopilotMessage mes_a = new CopilotMessage(connection.Gnr, FileId);
                    mes_a.role = response.answer.role;
                    mes_a.content = response.answer.content;

                    bool isSystem = response.answer.role == CopilotRole.System;

                    SqlDatabase.copilotItemAdd(copilotItemReq);
                    if (!isSystem)
                        req.messages.Add(mes_a);

                    copilotItem = new copilotItem();
                    copilotItem.loadJsonFromCopilotMessage(jCopilot, mes_a);

                    if (response.answer.references != null && response.answer.references.Any())
                    {
                        copilotItem.References = JsonConvert.SerializeObject(response.answer.references);
                    }

                    SqlDatabase.copilotItemAdd(copilotItem);

                    copilotItems.Add(copilotItem);
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    this.enableSubmit = true;
                    submit.imgBorder.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));

                    Items.Remove(loadingItem);
                    if (copilotItem != null)
                        Items.Add(copilotItem);

                    ScrollTo(true);
                });

            });
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (this.curWidth != width || this.curHeight != height)
            {
                if (width > 0 && height > 0)
                {
                    this.curWidth = width;
                    this.curHeight = height;
                }
            }
        }

        private void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        public void DeleteHistory()
        {
            SqlDatabase.deleteCopilotChatHistory(FileId, Tools.instanceConfig.Gnr);
        }

        private void ScrollTo(bool toStartPosition = true)
        {
            this.Dispatcher.Dispatch(() =>
            {
                collectionViewList.ScrollTo(collectionViewList.VisibleItemCount - 1, toStartPosition ? DXScrollToPosition.Start : DXScrollToPosition.Middle);
            });
        }

        public DataTemplate DisclaimerTemplate()
        {
            return new DataTemplate(() =>
            {
                double textWidth = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.85;
                double sidePadding = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor * 0.075;

                Grid gMain = new Grid()
                {
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    Padding = new Thickness(sidePadding, 0, sidePadding, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
                };

                FontAwesomeIconTextLabel faIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction);
                gMain.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = faIcon.FontSize * 1.5,
                    },
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star
                    },
                };

                // icon

                faIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDetailText)));
                faIcon.Text = FontAwesome.FAInfoCircle;
                faIcon.VerticalTextAlignment = TextAlignment.Center;

                gMain.Add(faIcon, 0, 0);

                // text

                TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilotDisclaimer, null, false);
                lbl.WidthRequest = textWidth - gMain.ColumnDefinitions[0].Width.Value - gMain.ColumnSpacing;
                lbl.VerticalTextAlignment = TextAlignment.Center;

                TorreviaSpan spKiAssistent = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilotDisclaimer, null, false);
                spKiAssistent.SetBinding(Span.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDetailText)));
                string introText = Tools.GetCopilotTextById("304116908");
                if (string.IsNullOrEmpty(introText))
                {
                    introText = AppResourceTexts.txtCopilotIntro;
                }
                spKiAssistent.Text = string.Format(introText + " ", Tools.Gem2GoCopilotText, Tools.instanceConfig.Domain.TrimEnd('/').Replace("https://", "").Replace("http://", ""));

                TorreviaSpan spMoreInfos = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanChatCopilotDisclaimer, null, false);
                spMoreInfos.FontAttributes = FontAttributes.Italic;
                spMoreInfos.TextDecorations = TextDecorations.Underline;
                spMoreInfos.SetBinding(Span.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));
                spMoreInfos.Text = Tools.GetCopilotTextById("304116909");
                if (string.IsNullOrEmpty(spMoreInfos.Text))
                {
                    spMoreInfos.Text = AppResourceTexts.txtMehrErfahren;
                }

                FormattedString fString = new FormattedString();
                fString.Spans.Add(spKiAssistent);
                fString.Spans.Add(spMoreInfos);
                lbl.FormattedText = fString;

                var tabRecognizer = new TapGestureRecognizer();
                tabRecognizer.Tapped += (s, e) =>
                {
                    OnSwitchContent(this, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.copilotDisclaimer
                    });
                };
                lbl.GestureRecognizers.Add(tabRecognizer);

                gMain.Add(lbl, 1, 0);

                return gMain;
            });
        }




        public DataTemplate IndicatorTemplate()
        {
            return new DataTemplate(() =>
            {
                Grid gMain = new Grid()
                {
                    BackgroundColor = Colors.Transparent,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    Padding = new Thickness(1.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, 2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                };

                double width = 0;

                width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - gMain.ColumnSpacing - gMain.Padding.HorizontalThickness
                               - (2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                gMain.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = 2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                    },
                    new ColumnDefinition()
                    {
                        Width = width
                    },
                };

                Grid grLogo = new Grid()
                {
                    VerticalOptions = LayoutOptions.End
                };

                var backgroundCircle = new Ellipse();
                backgroundCircle.SetBinding(Shape.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
                backgroundCircle.WidthRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) * 2;
                backgroundCircle.HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) * 2;
                backgroundCircle.VerticalOptions = LayoutOptions.Center;
                backgroundCircle.HorizontalOptions = LayoutOptions.Center;

                CachedImageFF imgLogo = new CachedImageFF();
                imgLogo.Source = ImageSource.FromFile("copilotlogo.png"); ;
                imgLogo.HorizontalOptions = LayoutOptions.Center;
                imgLogo.VerticalOptions = LayoutOptions.Center;
                imgLogo.WidthRequest = backgroundCircle.WidthRequest * 0.8;
                imgLogo.HeightRequest = backgroundCircle.HeightRequest * 0.8;

                grLogo.Children.Add(backgroundCircle);
                grLogo.Children.Add(imgLogo);

                gMain.Add(grLogo, 0, 0);
                gMain.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;

                VerticalStackLayout vslIndicator = new VerticalStackLayout()
                {
                };

                // Grid
                Grid gIndicator = new Grid()
                {
                    BackgroundColor = Colors.Transparent,
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                    },
                    ColumnSpacing = 0
                };

                vslIndicator.HorizontalOptions = LayoutOptions.Start;

                TextLabel lblIndicatorJustWait = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
                lblIndicatorJustWait.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorDetailText)));
                lblIndicatorJustWait.VerticalTextAlignment = TextAlignment.Center;
                {
                    var txt = Tools.GetCopilotTextById("304116943");
                    if (string.IsNullOrEmpty(txt))
                    {
                        txt = AppResourceTexts.txtThinkAbout;
                    }

                    lblIndicatorJustWait.Text = txt;
                }

                gIndicator.Add(lblIndicatorJustWait, 0, 0);

                ActivityIndicator inIndicatorBackgroundWork = new ActivityIndicator()
                {
                    Color = ThemeColor.Instance.ColorBlack,
                    HeightRequest = 30,
                    IsVisible = true,
                    IsRunning = true
                };
                gIndicator.Add(inIndicatorBackgroundWork, 1, 0);

                vslIndicator.Children.Add(gIndicator);

                gMain.Add(vslIndicator, 1, 0);

                return gMain;
            });
        }

        public DataTemplate DetailItemTemplate()
        {
            return new DataTemplate(() =>
            {
                StackLayout sl = new StackLayout();

                ImageSourceValueConverter imgConv = new ImageSourceValueConverter()
                {
                    PreferedWidth = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize),
                    UseCentering = false
                };
                imgConv.PreferedHeight = imgConv.PreferedWidth;

                Grid g = new Grid()
                {
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Star
                        }
                    },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0,
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
                        , LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
                };
                g.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));

                // CONTENT CELL
                FontAwesomeIconTextLabel faMoreInfo = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

                Grid gReferenceLarge = new Grid()
                {
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                        new ColumnDefinition()
                        {
                            Width = GridLength.Star
                        },
                        new ColumnDefinition()
                        {
                            Width = (int) faMoreInfo.FontSize * 1.1
                        },
                    },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };

                CachedImageFF img = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imgConv.PreferedWidth
                };
                img.HeightRequest = img.WidthRequest;
                string sImg = senderItem.Image;

                RoundRectangleCachedImage rImg = new RoundRectangleCachedImage(img, 4 * LayoutDimensions.Instance.reduzeFaktor);
                img.UrlSource = imgConv.getResizedImageUrl(sImg, imgConv.PreferedWidth, imgConv.PreferedHeight, true, true, false);
                rImg.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                rImg.IsVisible = !string.IsNullOrEmpty(sImg);
                gReferenceLarge.Add(rImg, 0, 0);

                VerticalStackLayout vslDetail = new VerticalStackLayout()
                {
                    VerticalOptions = LayoutOptions.Center
                };

                vslDetail.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor
                    - g.Padding.HorizontalThickness
                    - ((rImg.IsVisible ? 2.0 : 1.0) * gReferenceLarge.ColumnSpacing)
                    - (rImg.IsVisible ? imgConv.PreferedWidth : 0)
                    - (rImg.IsVisible ? LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing) : 0)
                    - ((int)faMoreInfo.FontSize * 1.1)
                );

                TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
                lbl.LineBreakMode = LineBreakMode.TailTruncation;
                lbl.MaxLines = 2;
                lbl.VerticalTextAlignment = TextAlignment.Center;
                lbl.Text = senderItem.Title;

                vslDetail.Children.Add(lbl);
                gReferenceLarge.Add(vslDetail, 1, 0);

                faMoreInfo.Text = FontAwesome.FAChevronRight;
                faMoreInfo.VerticalOptions = LayoutOptions.Center;
                faMoreInfo.HorizontalOptions = LayoutOptions.End;
                faMoreInfo.VerticalTextAlignment = TextAlignment.Center;
                faMoreInfo.HorizontalTextAlignment = TextAlignment.End;

                AutomationProperties.SetIsInAccessibleTree(faMoreInfo, false);

                gReferenceLarge.Add(faMoreInfo, 2, 0);

                g.Add(gReferenceLarge, 0, 0);

                var tabTapRecognizerLarge = new TapGestureRecognizer();
                tabTapRecognizerLarge.Tapped += (s, e) =>
                {
                    OnSwitchContent(s, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = senderTargetFunktion,
                        SourceItemData = senderItem
                    });
                };
                g.GestureRecognizers.Add(tabTapRecognizerLarge);

                sl.Children.Add(g);

                // SEPERATIOR
                sl.Children.Add(LayoutSettings.getLayoutLineColorGrays());

                return sl;
            });
        }

        public DataTemplate ChatTemplate(bool isAssistant, bool hasReferences = false)
        {
            return new DataTemplate(() =>
            {
                VerticalStackLayout sl = new VerticalStackLayout();

                Grid gMain = new Grid()
                {
                    BackgroundColor = Colors.Transparent,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8),
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    Padding = new Thickness((isAssistant ? 1.0 : 3.5) * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
                        , 0
                        , (isAssistant ? 2.0 : 1) * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
                        , LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)),
                };

                double width = 0;

                if (isAssistant)
                {
                    width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - gMain.Padding.HorizontalThickness - gMain.ColumnSpacing
                        - (2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                    gMain.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = 2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        },
                        new ColumnDefinition()
                        {
                            Width = width
                        },
                    };

                    Grid grLogo = new Grid()
                    {
                        VerticalOptions = LayoutOptions.End
                    };

                    var backgroundCircle = new Ellipse();
                    backgroundCircle.SetBinding(Shape.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
                    backgroundCircle.WidthRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) * 2;
                    backgroundCircle.HeightRequest = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) * 2;
                    backgroundCircle.VerticalOptions = LayoutOptions.Center;
                    backgroundCircle.HorizontalOptions = LayoutOptions.Center;

                    CachedImageFF imgLogo = new CachedImageFF();
                    imgLogo.Source = ImageSource.FromFile("copilotlogo.png"); ;
                    imgLogo.HorizontalOptions = LayoutOptions.Center;
                    imgLogo.VerticalOptions = LayoutOptions.Center;
                    imgLogo.WidthRequest = backgroundCircle.WidthRequest * 0.8;
                    imgLogo.HeightRequest = backgroundCircle.HeightRequest * 0.8;

                    grLogo.Children.Add(backgroundCircle);
                    grLogo.Children.Add(imgLogo);

                    gMain.Add(grLogo, 0, 0);
                }
                else
                {
                    width = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - gMain.Padding.HorizontalThickness;
                    gMain.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = width
                        },
                    };
                }

                gMain.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;

                VerticalStackLayout vslItem = new VerticalStackLayout();
                SelveRo rb = new SelveRo();
                rb.SetBinding(SelveRo.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(isAssistant ? nameof(ThemeColor.Instance.ColorDeactivated) : nameof(ThemeColor.Instance.ColorPrimary)));

                rb.Radius = new CornerRadius(
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                    isAssistant && !hasReferences ? 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                    isAssistant ? LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16) : 0
                    );

                VerticalStackLayout vslSelveRo = new VerticalStackLayout()
                {
                    Spacing = (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)) / 4.0,
                    Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
                    , LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                };

                if (!isAssistant)
                {
                    vslItem.HorizontalOptions = LayoutOptions.End;
                    rb.HorizontalOptions = LayoutOptions.End;
                    rb.MaximumWidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - gMain.Padding.HorizontalThickness;
                }
                else
                {
                    vslItem.HorizontalOptions = LayoutOptions.Start;
                    rb.HorizontalOptions = LayoutOptions.Start;
                    rb.MaximumWidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - gMain.Padding.HorizontalThickness - gMain.ColumnSpacing - (2.0 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                }

                TextLabel lblQA = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilot);
                lblQA.SetBinding(Label.FormattedTextProperty, new Binding("FString", mode: BindingMode.OneWay));

                lblQA.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(
                    !isAssistant && (ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && ThemeColor.Instance.ColorPrimary.ToHex() != "#E5003D") ? nameof(ThemeColor.Instance.ColorWhite) : nameof(ThemeColor.Instance.White)));
                lblQA.Selectable = true;

                lblQA.FlowDirection = flowDirection;

                lblQA.MaximumWidthRequest = rb.MaximumWidthRequest - vslSelveRo.Padding.HorizontalThickness;
                lblQA.HorizontalTextAlignment = TextAlignment.Start;

                // control copy and time
                Grid grIcon = new Grid()
                {
                    BackgroundColor = Colors.Transparent,
                    ColumnSpacing = 0,
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        },
                        new ColumnDefinition()
                        {
                            Width = GridLength.Auto
                        }
                    }
                };

                if (flowDirection == FlowDirection.RightToLeft)
                    grIcon.HorizontalOptions = isAssistant ? LayoutOptions.End : LayoutOptions.End;
                else
                    grIcon.HorizontalOptions = isAssistant ? LayoutOptions.Start : LayoutOptions.End;

                TextLabel lblTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilotTime);
                lblTime.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(
                                        !isAssistant
                                        && (ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && ThemeColor.Instance.ColorPrimary.ToHex() != "#E5003D")
                                        ? nameof(ThemeColor.Instance.ColorWhite) : nameof(ThemeColor.Instance.White)));
                lblTime.SetBinding(Label.TextProperty, new Binding("SubTitle"));
                lblTime.VerticalTextAlignment = TextAlignment.Center;

                grIcon.Add(lblTime, 0, 0);

                string txt = Tools.GetCopilotTextById("304116911");
                if (string.IsNullOrEmpty(txt))
                {
                    txt = AppResourceTexts.lblBonusCopy;
                }

                var faCopy = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction);
                faCopy.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(
                        !isAssistant
                        && (ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && ThemeColor.Instance.ColorPrimary.ToHex() != "#E5003D")
                        ? nameof(ThemeColor.Instance.ColorWhite) : nameof(ThemeColor.Instance.White)));
                faCopy.Text = FontAwesome.FACopy;
                faCopy.VerticalTextAlignment = TextAlignment.Center;
                faCopy.FontSize = lblTime.FontSize * 1.2;
                faCopy.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, 0, 0);

                var tabTapRecognizer = new TapGestureRecognizer();
                tabTapRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", mode: BindingMode.Default));
                tabTapRecognizer.Tapped += (s, e) =>
                {
                    if (e.Parameter != null && e.Parameter.GetType() == typeof(copilotItem))
                    {
                        copilotItem citem = (copilotItem)e.Parameter;
                        var cpTmp = new StringBuilder();
                        bool bReferenceAdded = false;
                        if (isAssistant)
                        {
                            int cnt = 1;
                            List<string> liRefText = new List<string>();
                            string sOut = "";
                            foreach (var span in citem.FString.Spans)
                            {
                                string symbol = Tools.GetReferenceIcon(span.Text);

                                if (string.IsNullOrEmpty(symbol))
                                {
                                    symbol = span.Text;
                                    if (span.GestureRecognizers.Any())
                                    {
                                        liRefText.Add(span.Text);
                                        symbol += " [L" + cnt + "]";
                                        cnt++;
                                    }
                                }
                                sOut += symbol;
                            }
                            cpTmp.AppendLine(sOut);

                            // backlinks
                            List<string> references = new List<string>();
                            if (citem.ReferencesObj != null)
                            {
                                if (citem.ReferencesObj.Any(a => !string.IsNullOrEmpty(a.backlink)))
                                {
                                    bReferenceAdded = true;
                                    cpTmp.AppendLine("");
                                    cpTmp.AppendLine(Tools.GetCopilotTextById("304117157" /*Quellen*/));
                                    foreach (var reference in citem.ReferencesObj.Where(w => !string.IsNullOrEmpty(w.backlink)))
                                    {
                                        string bkTmp = "";
                                        if (liRefText.Any(a => a == reference.backlink)
                                            && !references.Any(a => a == reference.backlink)
                                            )
                                        {
                                            var flf = liRefText.FirstOrDefault(a => a == reference.backlink);
                                            bkTmp = ", [L" + (liRefText.IndexOf(reference.backlink) + 1) + "]";
                                            references.Add(flf);
                                        }

                                        cpTmp.AppendLine("[" + reference.text + "]" + bkTmp + ": " + reference.backlink);
                                    }
                                }
                            }

                            // not used backlinks
                            if (liRefText.Count > 0)
                            {
                                cnt = 1;
                                if (!bReferenceAdded)
                                {
                                    bReferenceAdded = true;
                                    cpTmp.AppendLine("");
                                    cpTmp.AppendLine(Tools.GetCopilotTextById("304117157" /*Quellen*/));
                                }
                                foreach (var link in liRefText)
                                {
                                    if (!references.Any(a => a == link))
                                    {
                                        references.Add(link);
                                        cpTmp.AppendLine("[L" + cnt + "]: " + link);
                                    }

                                    cnt++;
                                }
                            }
                        }
                        // copy
                        CopyToClipboard(cpTmp.ToString());
                    }
                };
                faCopy.GestureRecognizers.Add(tabTapRecognizer);

                SemanticProperties.SetDescription(faCopy, txt);
                AutomationProperties.SetIsInAccessibleTree(faCopy, true);

                grIcon.Add(faCopy, 1, 0);



                // clipboard
                TextLabel lblClipboard = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelChatCopilotTime);
                lblClipboard.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(
                                    !isAssistant
                                    && (ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark && ThemeColor.Instance.ColorPrimary.ToHex() != "#E5003D")
                                    ? nameof(ThemeColor.Instance.ColorWhite) : nameof(ThemeColor.Instance.White)));
                lblClipboard.Padding = new Thickness((LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8) / 2.0), 0, 0, 0);

                lblClipboard.Text = txt;

                lblClipboard.VerticalTextAlignment = TextAlignment.Center;

                lblClipboard.GestureRecognizers.Add(tabTapRecognizer);

                grIcon.Add(lblClipboard, 2, 0);

                vslSelveRo.Children.Add(lblQA);
                vslSelveRo.Children.Add(grIcon);

                rb.Content = vslSelveRo;
                vslItem.Children.Add(rb);

                // Referenzen
                if (isAssistant)
                {
                    ChatBackLinkConverter cblConv = new ChatBackLinkConverter();
                    TorreviaChatExpander expCbl = new TorreviaChatExpander();
                    cblConv.Clicked += (s, e) =>
                    {
                        RedirectToBacklink(s, e);
                    };

                    expCbl.MaximumWidthRequest = rb.MaximumWidthRequest;
                    expCbl.SetBinding(TorreviaChatExpander.IsExpandedProperty, new Binding(nameof(TorreviaChatExpander.IsExpanded), mode: BindingMode.Default));
                    expCbl.SetBinding(ContentView.ContentProperty, new Binding(".", mode: BindingMode.OneWay, converter: cblConv));
                    expCbl.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == HeightProperty.PropertyName && DeviceInfo.Platform == DevicePlatform.iOS && expCbl.Height > 0)
                        {

                            // ignore height changes before real initalized
                            if (!expCbl.initialized)
                            {
                                expCbl.initialized = true;
                            }
                            else
                            {
                                if (gMain.HeightRequest != gMain.Height && gMain.Height > 0 && DeviceInfo.Platform == DevicePlatform.iOS)
                                {
                                    sl.PlatformSizeChanged();
                                }
                            }
                        }
                    };

                    vslItem.Children.Add(expCbl);
                }

                gMain.Add(vslItem, (isAssistant ? 1 : 0), 0);

                sl.Children.Add(gMain);

                if (isAssistant)
                {
                    // failure
                    VerticalStackLayout vslFailure = new VerticalStackLayout();
                    vslFailure.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowError"));

                    SelveRo rbFeedback = new SelveRo();
                    rbFeedback.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                    rbFeedback.Thickness = 1;
                    rbFeedback.SetBinding(Border.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                    rbFeedback.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));
                    rbFeedback.HorizontalOptions = LayoutOptions.FillAndExpand;
                    rbFeedback.VerticalOptions = LayoutOptions.FillAndExpand;

                    TextLabel lblThreeBalls = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                    lblThreeBalls.HorizontalTextAlignment = TextAlignment.Center;
                    lblThreeBalls.VerticalTextAlignment = TextAlignment.Center;

                    FontAwesomeIconTextLabel fSolid = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
                    fSolid.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));
                    fSolid.FontSize = lblThreeBalls.FontSize;

                    Grid gridContentLarge = new Grid()
                    {
                        ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition()
                            {
                                Width = fSolid.FontSize * 1.5
                            },
                            new ColumnDefinition()
                            {
                                Width = GridLength.Star
                            }
                        },
                        RowDefinitions = new RowDefinitionCollection()
                        {
                            new RowDefinition()
                            { 
                                Height = GridLength.Star
                            }
                        },
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.Center,
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing),
                        Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom)
                    };

                    fSolid.Text = FontAwesome.FAInfoCircle;
                    fSolid.FontAttributes = FontAttributes.Bold;
                    gridContentLarge.Add(fSolid, 0, 0);

                    lblThreeBalls.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary)));
                    lblThreeBalls.Text = Tools.GetCopilotTextById("304117175");
                    gridContentLarge.Add(lblThreeBalls, 1, 0);

                    rbFeedback.Content = gridContentLarge;

                    SemanticProperties.SetDescription(rbFeedback, lblThreeBalls.Text + AppResourceTexts.lblSchaltfläche);

                    vslFailure.Children.Add(rbFeedback);
                    vslFailure.Padding = new Thickness(gMain.Padding.Left + gMain.ColumnSpacing + gMain.ColumnDefinitions[0].Width.Value, 0, gMain.Padding.Right, 0);

                    var anaRefeedbackClickRecognizer = new TapGestureRecognizer();
                    anaRefeedbackClickRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", mode: BindingMode.OneWay));
                    anaRefeedbackClickRecognizer.Tapped += (s, e) =>
                    {
                        if (e.Parameter != null && e.Parameter.GetType() == typeof(copilotItem))
                        {
                            copilotItem citem = (copilotItem)e.Parameter;
                            int index = copilotItems.IndexOf(citem);
                            int indexItems = Items.IndexOf(citem);
                            copilotItem userItem = null;
                            if (index > 0)
                            {
                                bool found = false;
                                while (index > 0 && !found)
                                {
                                    if (copilotItems[index - 1].Role == CopilotRole.User)
                                    {
                                        userItem = copilotItems[index - 1];
                                        found = true;
                                    }
                                    else
                                        index--;
                                }

                                if (userItem != null && userItem.Content != null)
                                {
                                    SendQuestion(userItem.Content);

                                    citem.ShowError = false;
                                    SqlDatabase.copilotItemUpdate(citem);
                                }
                            }
                        }
                    };
                    vslFailure.GestureRecognizers.Add(anaRefeedbackClickRecognizer);

                    sl.Children.Add(vslFailure);
                }

                return sl;
            });
        }



        private void RedirectToBacklink(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                var tapevent = (ItemTappedEventArgs)e;
                if (tapevent.Item.GetType() == typeof(Reference))
                {
                    var item = (Reference)tapevent.Item;
                    if (!string.IsNullOrEmpty(item.backlink))
                    {
                        if (item.backlink.StartsWith("gem2go://"))
                        {
                            string url = item.backlink + "&gnr=" + Tools.instanceConfig.Gnr.ToString();
                            var param = Tools.GetStartParameter(url);
                            if (param != null)
                            {
                                param.onr = param.Onr.ToString();
                                param.onrgnr = param.OnrGnr.ToString();

                                menuItem fmi = null;
                                if (param.MenuKachelId > 0)
                                    fmi = Tools.instanceMenuItems.Where(w => w.KachelId.Equals(param.MenuKachelId)).FirstOrDefault();

                                if (fmi != null)
                                {
                                    OnSwitchContent(this, new LoadContentEventArgs()
                                    {
                                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                        TargetFunktion = fmi.KachelFunktion,
                                        Header = fmi.Text,
                                        SourceItemData = fmi
                                    });
                                }
                                else
                                {
                                    OnSwitchContent(this, new LoadContentEventArgs(LoadContentEventArgs.SwitchTarget.GenericView, param)
                                    {
                                        Header = fmi != null ? fmi.Text : AppResourceTexts.appTitle
                                    });
                                }
                                return;
                            }
                        }
                        else if (item.backlink.StartsWith("http"))
                        {
                            if (item.customMetadata != null && item.customMetadata.ispdf)
                            {
                                OnSwitchContent(this, new ActionLoadEventArgs()
                                {
                                    TypeOfAction = ActionType.File,
                                    ActionValue = new Data.FileData()
                                    {
                                        FileBez = item.customMetadata != null ? item.customMetadata.modtitle : "",
                                        FileUrl = item.backlink,
                                        FileSize = "",
                                        FileExtension = ".pdf",
                                    }
                                });
                                return;
                            }
                            else if (item.backlink.Contains("/meineseite"))
                            {
                                Task.Factory.StartNew(async () =>
                                {
                                    string meineSeiteUrl = item.backlink;

                                    // get real "Meine Seite" url
                                    List<jsonHtmlLink> links = await connection.getDataList<jsonHtmlLink>("getmeineseiteurl");
                                    if (links != null && links.Any() && !string.IsNullOrEmpty(links[0].url))
                                    {
                                        meineSeiteUrl = links[0].url;
                                    }

                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        OnSwitchContent(this, new LoadContentEventArgs()
                                        {
                                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.htmlView,
                                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                            SourceItemData = new htmlLinkItem()
                                            {
                                                Url = meineSeiteUrl,
                                                additionalHeader = "Meine Seite"
                                            }
                                        });
                                    });

                                });

                                return;
                            }

                            OnSwitchContent(this, new ActionLoadEventArgs()
                            {
                                TypeOfAction = ActionType.Web,
                                ActionValue = item.backlink,
                            });
                        }
                    }
                }
            }
        }

        public void StopMedia()
        {
            if (submit != null)
            {
#if ANDROID
                submit.popSound.Handler?.DisconnectHandler();
#elif IOS
                submit.popSound.Handler?.DisconnectHandler();
#endif
                Tools.MediaElementPlaying = false;
            }
        }
    }
}
