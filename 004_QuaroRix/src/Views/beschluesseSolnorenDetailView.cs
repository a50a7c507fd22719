/*
 * Shows the detail page for one resolution document, fetched from the server by its document id.
 * The loaded record is kept in itemData. Its fields then fill three parts of the page: a file
 * action in the action bar, a header, and collapsible sections. One section is a label/value grid
 * of metadata and the other is a tappable list of attachments. The action bar item is added before
 * LoadStartElements so that hasActionBarItems already reflects it. A tap on an attachment row
 * raises OnSwitchContent with a file action.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail view for one resolution entry; the base constructor is called with false and null.
    /// </summary>
    public class beschluesseSolnorenDetailView : MasterDetailView
    {
        /// <summary>
        /// Record parsed from the single server response; set only when exactly one entry comes
        /// back.
        /// </summary>
        beschluesseSolnorenItem itemData;
        /// <summary>
        /// Container for the attachment rows; it is filled in loadDetailData and placed inside the
        /// attachments expander.
        /// </summary>
        StackLayout slAnhaenge = new StackLayout();

        public beschluesseSolnorenDetailView()
            : base(false, null)
        {
        }

        /// <summary>
        /// Blocks on the request through .Result, so the page is built synchronously from the
        /// response. If the response is null or its count is not exactly one, nothing is added to
        /// the page.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            TextLabel label;
            if (connection.getDataList<jsonBeschluesseSolnorenItem>(
                    data.Funktion.ToString(),
                    new KeyValuePair<string, string>("documentId", ((beschluesseSolnorenItem)data.SourceItem).DokumentId)
                ).Result is var jsonBeschluesseSolnorenItems && jsonBeschluesseSolnorenItems != null && jsonBeschluesseSolnorenItems.Count == 1)
            {
                itemData = new beschluesseSolnorenItem();
                // Parses the JSON entry into the item; the false flag differs from the true the
                // list view passes for the same item type.
                itemData.loadFromJson(connection.Gnr, false, jsonBeschluesseSolnorenItems[0]);

                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    // The display name is the text after the last slash, so "docs/protokoll.pdf"
                    // gives "protokoll.pdf". With no slash, LastIndexOf returns -1, the start
                    // index becomes 0, and the whole string is kept.
                    addActionBarItem(
                        ActionType.File,
                        new FileData
                        {
                            FileBez = itemData.Datei.Substring(itemData.Datei.LastIndexOf("/") + 1),
                            FileUrl = itemData.Datei,
                            FileSize = "unknown",
                            FileExtension = itemData.DateiTyp,
                            SenderItem = itemData,
                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.beschluessesgv
                        },
                        AppResourceTexts.lblFile);
                }

                // The fourth argument is true only when no file action was added above, which is
                // why this call must follow addActionBarItem.
                LoadStartElements(
                    itemData.Image,
                    itemData.Title,
                    itemData.SubTitle != null ? AppResourceTexts.lblDatum + ": " + itemData.SubTitle : null,
                    !hasActionBarItems(),
                    true);

                addActionsGrid(false);

                // Helper that appends one auto-height row. It puts the caption right-aligned in
                // column 0 and the bold value left-aligned in column 1 of that new row. Only the
                // value label gets a tap handler, and only when event args are passed; every call
                // in this file passes null.
                Action<Grid, string, string, ActionLoadEventArgs> addEntry = (Grid g, string label, string value, ActionLoadEventArgs ale) =>
                {
                    g.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText, null);
                    lbl.Text = label;
                    lbl.HorizontalTextAlignment = TextAlignment.End;

                    g.Add(lbl,
                        0,
                        g.RowDefinitions.Count - 1);

                    lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold, null);
                    lbl.Text = value;
                    lbl.HorizontalTextAlignment = TextAlignment.Start;
                    g.Add(lbl,
                        1,
                        g.RowDefinitions.Count - 1);

                    if (ale != null)
                    {
                        TapGestureRecognizer tapRec = new TapGestureRecognizer();
                        tapRec.Tapped += (s, e) => { OnSwitchContent(this, ale); };
                        lbl.GestureRecognizers.Add(tapRec);
                    }
                };
                // Centered two-column grid: the caption column sizes to its content and the value
                // column takes the remaining width.
                Grid grid = new Grid()
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnDefinitions = { new ColumnDefinition() { Width = GridLength.Auto }, new ColumnDefinition() { Width = GridLength.Star } },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    RowSpacing = 0
                };


                // A number of 0 counts as absent, so no number row is shown for it.
                if (itemData.Nr != 0)
                {
                    addEntry(grid, AppResourceTexts.lblNummer, $"{itemData.Nr}", null);
                }
                if (itemData.SubTitle != null)
                {
                    addEntry(grid, AppResourceTexts.lblDatum, itemData.SubTitle, null);
                }
                // The posting period appears only when both the start and end dates are present;
                // it is shown as "start - end".
                if (!string.IsNullOrEmpty(itemData.DatumVon) && !string.IsNullOrEmpty(itemData.DatumBis))
                {
                    addEntry(grid, AppResourceTexts.lblAushaengedatum, itemData.DatumVon + " - " + itemData.DatumBis, null);
                }
                if (!string.IsNullOrEmpty(itemData.Abteilung))
                {
                    addEntry(grid, AppResourceTexts.lblKommision, itemData.Abteilung, null);
                }
                // Each addEntry call adds two labels, so a grid with no rows has no children and
                // its expander is skipped.
                if (grid.Children.Count > 0)
                {
                    addContainerExpander(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblDetails, grid, true);
                }

                if (itemData.Anhaenge != null && itemData.Anhaenge.Count > 0)
                {
                    // The int cast truncates before scaling. For a container height of 800: 800 ×
                    // 0.11 = 88, and 88 × 0.4 = 35.2. This value is both the icon column width and
                    // the icon font size.
                    double fileWidth = (int)(LayoutDimensions.Instance.appContainerHeight * 0.11) * 0.4;

                    foreach (var anhang in itemData.Anhaenge)
                    {
                        // One grid per attachment: the icon cell sits beside the caption, and a
                        // second row adds bottom spacing.
                        Grid g = new Grid
                        {
                            ColumnDefinitions = new ColumnDefinitionCollection()
                            {
                                new ColumnDefinition() { Width = fileWidth },
                                new ColumnDefinition() { Width = GridLength.Star }
                            },
                            RowDefinitions = new RowDefinitionCollection()
                            {
                                new RowDefinition(),
                                new RowDefinition() { Height = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot) }
                            },
                            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                        };

                        FontAwesomeIconTextLabel icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightListIcon, null);
                        icon.Text = FontAwesome.FAFileDownload;
                        icon.FontSize = fileWidth;
                        icon.HorizontalTextAlignment = TextAlignment.Start;
                        icon.VerticalTextAlignment = TextAlignment.Center;
                        g.Add(icon, 0, 0);
                        label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText, null);
                        label.Text = anhang.Bezeichnung;
                        label.VerticalTextAlignment = TextAlignment.Center;

                        TapGestureRecognizer tapRec = new TapGestureRecognizer();
                        // The handler is attached to the whole row grid, so tapping the icon or
                        // the caption opens the file. Each iteration captures its own anhang, so
                        // every row opens its own attachment.
                        tapRec.Tapped += (s, e) =>
                        {
                            OnSwitchContent(this, new ActionLoadEventArgs()
                            {
                                TypeOfAction = ActionType.File,
                                ActionValue = new FileData
                                {
                                    FileBez = anhang.Datei.Substring(anhang.Datei.LastIndexOf("/") + 1),
                                    FileUrl = anhang.Datei,
                                    FileSize = AppResourceTexts.lblUnknown,
                                    FileExtension = anhang.DateiTyp
                                }
                            });
                        };
                        g.Add(label, 1, 0);
                        g.GestureRecognizers.Add(tapRec);

                        slAnhaenge.Children.Add(g);
                    }

                    // Added only when at least one attachment exists; otherwise slAnhaenge stays
                    // out of the page.
                    addContainerExpander(ContainerType.Content, FontAwesome.FAFileDownload, AppResourceTexts.lblAnlagen, slAnhaenge, true);
                }
            }
        }
    }
}
