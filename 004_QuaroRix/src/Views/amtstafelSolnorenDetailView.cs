/*
 * Shows the detail page of one official notice. loadDetailData resolves a document id, fetches
 * entries for that id and the type id given to the constructor, and builds the page only when
 * exactly one entry comes back. The page is assembled in a fixed order: an optional file action,
 * the start elements, an actions grid, a details block of label/value rows, then an expander
 * listing attachments. Taps on attachment rows are forwarded through OnSwitchContent as file
 * actions.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    public class amtstafelSolnorenDetailView : MasterDetailView
    {
        /// <summary>
        /// Sent as typeIds with every request; set to BESCH when the constructor gets null or
        /// empty.
        /// </summary>
        string TypeId;
        amtstafelSolnorenItem itemData;
        /// <summary>
        /// Created once with the view and filled with one row per attachment during loadDetailData.
        /// </summary>
        StackLayout slAnhaenge = new StackLayout();

        public amtstafelSolnorenDetailView(string typeId) : base(false, buildActionBar: true)
        {
            TypeId = typeId;
            if (string.IsNullOrEmpty(TypeId))
            {
                TypeId = "BESCH";
            }
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            TextLabel lbl;
            string docId = "";
            // The source item's DokumentId wins when the caller passes an amtstafelSolnorenItem
            // (exact type, not a subclass); otherwise a positive DetailOnr is used, and failing
            // both an empty documentId is sent.
            if (data != null && data.SourceItem != null && data.SourceItem.GetType() == typeof(amtstafelSolnorenItem))
            {
                docId = ((amtstafelSolnorenItem)data.SourceItem).DokumentId;
            }
            else if (data.DetailOnr > 0)
            {
                docId = data.DetailOnr.ToString();
            }
            List<jsonAmtstafelSolnorenItem> list = connection
                .getDataList<jsonAmtstafelSolnorenItem>(data.Funktion.ToString(),
                new KeyValuePair<string, string>("typeIds", TypeId),
                new KeyValuePair<string, string>("documentId", docId)).Result;
            // Zero matches or several matches build nothing, leaving the page without content.
            if (list != null && list.Count == 1)
            {
                itemData = new amtstafelSolnorenItem();
                itemData.loadFromJson(connection.Gnr, false, list[0]);
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    // FileBez is the text after the last slash, e.g. ".../docs/plan.pdf" gives
                    // "plan.pdf"; with no slash LastIndexOf returns -1 and the whole URL is used.
                    addActionBarItem(ActionType.File, new FileData
                    {
                        FileUrl = itemData.Datei,
                        FileSize = "unknown",
                        FileBez = itemData.Datei.Substring(itemData.Datei.LastIndexOf("/") + 1),
                        FileExtension = itemData.DateiTyp,
                        SenderItem = itemData,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafelsgv
                    }, AppResourceTexts.lblFile);
                }
                // Must follow the action bar step: its fourth argument is true only when no action
                // bar item was added, so calling it earlier would always pass true.
                LoadStartElements(itemData.Image, itemData.Title, itemData.SubTitle != null ? AppResourceTexts.lblDatum + ": " + itemData.SubTitle : null, !hasActionBarItems(), true);
                addActionsGrid(false);
                // Appends an auto-height row and puts the label right-aligned in column 0 and the
                // bold value left-aligned in column 1 of that new row (Count - 1 after the add);
                // when ale is given, only the value label becomes tappable and forwards ale.
                Action<Grid, string, string, ActionLoadEventArgs> addGridRow = (g, label, value, ale) =>
                {
                    g.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                    lbl.Text = label;
                    lbl.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.End;
                    g.Add(lbl, 0, g.RowDefinitions.Count - 1);
                    lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                    lbl.Text = value;
                    lbl.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                    g.Add(lbl, 1, g.RowDefinitions.Count - 1);
                    if (ale != null)
                    {
                        TapGestureRecognizer tap = new TapGestureRecognizer();
                        tap.Tapped += new EventHandler<TappedEventArgs>((s, e) =>
                        {
                            OnSwitchContent(this, ale);
                        });
                        lbl.GestureRecognizers.Add(tap);
                    }
                };
                // Auto-width label column beside a star-width value column, centered, with no
                // spacing between rows.
                Grid grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    RowSpacing = 0,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
                // Rows appear only for present data: a non-zero Nr, a non-null SubTitle, a display
                // period needing both DatumVon and DatumBis, and a non-empty Abteilung; none of
                // them pass a tap action.
                if (itemData.Nr != 0)
                {
                    addGridRow(grid, AppResourceTexts.lblNummer, itemData.Nr.ToString(), null);
                }
                if (itemData.SubTitle != null)
                {
                    addGridRow(grid, AppResourceTexts.lblDatum, itemData.SubTitle, null);
                }
                if (!string.IsNullOrEmpty(itemData.DatumVon) && !string.IsNullOrEmpty(itemData.DatumBis))
                {
                    addGridRow(grid, AppResourceTexts.lblAushaengedatum, itemData.DatumVon + " - " + itemData.DatumBis, null);
                }
                if (!string.IsNullOrEmpty(itemData.Abteilung))
                {
                    addGridRow(grid, AppResourceTexts.lblKommision, itemData.Abteilung, null);
                }
                // With no rows the details expander is skipped entirely.
                if (grid.Children.Count > 0)//add Content only if there are data
                {
                    addContainerExpander(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblDetails, grid, true);
                }
                if (itemData.Anhaenge != null && itemData.Anhaenge.Count > 0)
                {
                    VerticalStackLayout vsl = new VerticalStackLayout();
                    TextLabel txtLbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock);
                    txtLbl.Text = AppResourceTexts.lblAnlagen;
                    txtLbl.AltText = txtLbl.Text + " " + AppResourceTexts.lblUeberschrift;
                    vsl.Children.Add(txtLbl);
                    // Icon size follows container height: with 800, 800 * 0.11 is truncated to 88,
                    // times 0.4 gives 35.2, used as both icon column width and font size.
                    var imgSize = (int)(LayoutDimensions.Instance.appContainerHeight * 0.11) * 0.4;
                    foreach (var anhang in itemData.Anhaenge)
                    {
                        // Two rows per attachment; the second only adds bottom spacing below icon
                        // and name.
                        Grid g = new Grid
                        {
                            ColumnDefinitions = new ColumnDefinitionCollection
                            {
                                 new ColumnDefinition { Width = imgSize },
                                 new ColumnDefinition { Width = GridLength.Star }
                            },
                            RowDefinitions = new RowDefinitionCollection
                            {
                                new RowDefinition {  },
                                new RowDefinition { Height = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot) }
                            },
                            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                        };
                        FontAwesomeIconTextLabel icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightListIcon);
                        icon.Text = FontAwesome.FAFileDownload;
                        icon.FontSize = imgSize;
                        icon.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                        icon.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                        g.Add(icon, 0);
                        TextLabel txt = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        txt.Text = anhang.Bezeichnung;
                        txt.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                        TapGestureRecognizer tap = new TapGestureRecognizer();
                        // The closure captures this iteration's anhang, so each row opens its own
                        // file; the name is again the text after the last slash and the size is
                        // shown as unknown.
                        tap.Tapped += new EventHandler<TappedEventArgs>((s, e) =>
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs()
                            {
                                TypeOfAction = ActionType.File,
                                ActionValue = new FileData()
                                {
                                    FileBez = anhang.Datei.Substring(anhang.Datei.LastIndexOf("/") + 1),
                                    FileUrl = anhang.Datei,
                                    FileSize = AppResourceTexts.lblUnknown,
                                    FileExtension=anhang.DateiTyp
                                }
                            });
                        });
                        g.Add(txt, 1);
                        // The tap sits on the whole row grid, so tapping either icon or name opens
                        // the file.
                        g.GestureRecognizers.Add(tap);

                        slAnhaenge.Children.Add(g);
                    }
                    addContainerExpander(ContainerType.Content, FontAwesome.FAFileDownload, AppResourceTexts.lblAnlagen, slAnhaenge, true);
                }
            }
        }
    }
}
