/*
 * Holds one redeemed ticket as change-notifying properties. It carries its Bezeichnung as title,
 * the remaining time both as a number and as text, the redeem moment in ticks, and the tile
 * function it belongs to. The loader returns true without reading the source, so callers set these
 * values directly.
 */
using Newtonsoft.Json;

namespace QuaroRix.Sql;

public class bonusTicketEingeloestItem : itemBase
{
    private string _Bezeichnung;
    public string Bezeichnung
    {
        get => _Bezeichnung;
        set => SetProperty(ref _Bezeichnung, value);
    }

    private string _TimeLeftString;
    public string TimeLeftString
    {
        get => _TimeLeftString;
        set => SetProperty(ref _TimeLeftString, value);
    }

    private int _TimeLeft;
    public int TimeLeft
    {
        get => _TimeLeft;
        set => SetProperty(ref _TimeLeft, value);
    }

    private long _RedeemTicks;
    public long RedeemTicks
    {
        get => _RedeemTicks;
        set => SetProperty(ref _RedeemTicks, value);
    }

    private Data.Gem2GoHttpConnection.Gem2GoFunktion _funktion;
    public Data.Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion
    {
        get => _funktion;
        set => SetProperty(ref _funktion, value);
    }
    protected override string getTitle()
    {
        return Bezeichnung;
    }

    /// <summary>
    /// Ignored by SQLite, so it is never stored with the row.
    /// </summary>
    [SQLite.Ignore]
    public string SubTitleFormat { get; set; }
    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return null;
    }

    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        return true;
    }
}
