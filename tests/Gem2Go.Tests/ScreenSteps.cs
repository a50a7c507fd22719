// The steps the screen tests share: what MainPage and the user do on the stand-in server's Seebach.
using System.Reflection;
using Microsoft.Maui.Controls;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Device = AndroidHost.Device;

namespace Gem2Go.Tests;

/// <summary>The steps the screen tests take as MainPage and the user do, on the stand-in server's Seebach.</summary>
public abstract class ScreenSteps
{
    protected Gem2GoHttpConnection seebach;

    /// <summary>What the view asks MainPage to do (SwitchContent), in order.</summary>
    protected static List<EventArgs> Switched(ViewContainer view)
    {
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        return switched;
    }

    /// <summary>
    /// As the user does: the list's filter button opens the filter sheet, the combo with the title
    /// opens its choices, and a tap on the choice selects it.
    /// </summary>
    protected static void ChooseFilter(MasterListView view, string title, string choice)
    {
        var sheets = Switched(view);
        Tap(Find<TorreviaFilterButton>(view).Single(b => Find<Label>(b).Any(l => l.Text == AppResourceTexts.lblFiltern)));
        var combo = Find<TorreviaFilterCombo>(sheets.OfType<LoadBottomFilterSheetEventArgs>().Last().Content).Single(c => c.titel.Text == title);
        Tap(combo);
        var choices = (CollectionView)sheets.OfType<LoadBottomFullscreenSheetEventArgs>().Last().Content;
        choices.SelectedItem = ((IEnumerable<TorreviaFilterObj>)choices.ItemsSource).Single(o => o.Text == choice);
        Device.MainLooper.RunUntilIdle(100, 5000);
    }

    /// <summary>A tap on a list row, as the list's collection view reports it (grouped lists hold the row in a group).</summary>
    protected static void TapItem(MasterListView view, itemBase item)
    {
        static bool Holds(object source, itemBase item) => source is System.Collections.IEnumerable e && e.Cast<object>().Any(o => o == item || (o is System.Collections.IEnumerable g && o is not string && g.Cast<object>().Contains(item)));
        Find<CollectionView>(view).First(c => Holds(c.ItemsSource, item)).SelectedItem = item;
        Device.MainLooper.RunUntilIdle(100, 5000);
    }

    /// <summary>A tap as the host delivers it (the first tap recognizer in the view), then the main thread runs.</summary>
    protected static void Tap(View view)
    {
        var (target, tap) = Find<View>(view).Select(v => (v, v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault())).First(t => t.Item2 != null);
        var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(m => m.Name == "SendTapped");
        send.Invoke(tap, send.GetParameters().Select((p, i) => i == 0 ? (object)target : null).ToArray());
        Device.MainLooper.RunUntilIdle(100, 5000);
    }

    /// <summary>Loads a list screen as MainPage does and runs the main thread until it is shown.</summary>
    protected List<itemBase> Open(MasterListView view, MasterListView.ListLoadingData data)
    {
        Load(view, () => view.LoadListData(seebach, data));
        return view.Items.ToList();
    }

    protected List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, int onr) =>
        Open(view, new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = onr, DetailOnrGnr = onr == 0 ? 0 : 99001 });

    /// <summary>Opens the detail of a tapped list item as MainPage does.</summary>
    protected List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, itemBase tapped) =>
        Open(view, new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = tapped.objLinkAsInt > 0 ? tapped.objLinkAsInt : tapped.onrAsInt, DetailOnrGnr = tapped.onrGnrAsInt, SourceItem = tapped });

    /// <summary>Loads a detail screen as MainPage does; the texts of the labels it shows.</summary>
    protected List<string> Open(MasterDetailView view, MasterDetailView.DetailLoadingData data)
    {
        Load(view, () => view.LoadDetailData(seebach, data));
        return Find<Label>(view).Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t)).ToList();
    }

    /// <summary>Starts loading a screen and runs the main thread until it is shown.</summary>
    static void Load(ViewContainer view, Action load)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        load();
        Pump(() => loaded);
    }

    /// <summary>Runs the main thread until done (at most 20 s).</summary>
    protected static void Pump(Func<bool> done)
    {
        for (var until = DateTime.UtcNow.AddSeconds(20); !done() && DateTime.UtcNow < until;) { Device.MainLooper.RunUntilIdle(50, 500); }
    }

    protected static IEnumerable<T> Find<T>(IVisualTreeElement e)
    {
        if (e is T t) { yield return t; }
        foreach (var c in e.GetVisualChildren()) { foreach (var f in Find<T>(c)) { yield return f; } }
    }
}
