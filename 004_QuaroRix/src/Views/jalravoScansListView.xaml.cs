using System.Xml.Serialization;

namespace QuaroRix.Views;

/// <summary>
/// Listansicht für durchgeführte Scans
/// </summary>
public class jalravoScansListView : MasterListView
{
    #pragma warning disable MVVMTK0045
    /// <summary>
    /// The back arrow is hidden here as in the detail view.
    /// </summary>
    public jalravoScansListView() : base(imageTyp: MasterListView.eListImageTyp.Standard)
    {
        // Zurück-Pfeil im oberen Bereich deaktivieren
        if (imgBack != null)
            imgBack.IsVisible = false;
    }
    #pragma warning restore MVVMTK0045

    long telsarixGebUnix;
    string telsarixPin;
    string telsarixTag;

    /// <summary>
    /// Tapping a row opens the scan detail function, which hands the tapped jalravoScanItem to the
    /// detail view.
    /// </summary>
    protected override Data.Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Data.Gem2GoHttpConnection.Gem2GoFunktion.jalravoscandetail;
    }

    /// <summary>
    /// Liste initialisieren
    /// </summary>
    /// <param name="connection"></param>
    protected override void loadListData(Data.Gem2GoHttpConnection connection, ListLoadingData? data)
    {
        // Daten vom Vorgänger holen
        Sql.jalravoItem? item = null;
        // The exact type is compared, not "is", so subclasses of jalravoItem are not accepted.
        if ((data.ListItems != null) && (data.ListItems.GetType() == typeof(Sql.jalravoItem)))
            item = (Sql.jalravoItem)data.ListItems;

        if (item != null)
        {
            if (item.ScanList != null)
            {
                foreach (Sql.jalravoScanItem scanItem in item.ScanList)
                {
                    // The result type id picks the list smiley and its color. Any id not listed
                    // falls to the blank face in the heading color.
                    switch (scanItem.ResultTypId)
                    {
                        // Smiley setzen und Farbe einstellen
                        case 7870:
                            scanItem.FontChar = FontAwesome.FASmile;
                            scanItem.FontColor = ThemeColor.Instance.ColorSuccess;
                            break;
                        case 7871:
                            scanItem.FontChar = FontAwesome.FAMeh;
                            scanItem.FontColor = ThemeColor.Instance.ColorWarning;
                            break;
                        case 7872:
                            scanItem.FontChar = FontAwesome.FAFrown;
                            scanItem.FontColor = ThemeColor.Instance.ColorError;
                            break;
                        default:
                            scanItem.FontChar = FontAwesome.FAMehBlank;
                            scanItem.FontColor = ThemeColor.Instance.ColorHeadingsDark;
                            break;
                    }
                }

                // Daten laden
                OriginalList.AddRange(item.ScanList.OrderByDescending(o => o.Datum).ToList());
                // Daten laden
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => { Items.AddRange(OriginalList); });   // würde mit UITests crashen: Add java.lang.RuntimeException: Cannot execute task: java.util.concurrent.RejectedExecutionException: Task pageX.a@cf09071 rejected from java.util.concurrent.ThreadPoolExecutor@d5d1cea[Shutting down, pool size = 0, active threads = 0, queued tasks = 0, completed tasks = 0]
            }
        }
    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    protected override DataTemplate GetTemplate()
    {
        return templates.JalravoListTemplate();
    }
}
