/*
 * Describes one menu tile as stored in SQLite. loadJsonData copies a KachelGruppeItem field by
 * field, normalizing colors and choosing between an icon image and a font glyph. Several read-only
 * properties derive display values from the stored ones: the background Color, whether the tile's
 * function belongs in the feed header and its order there, and which kind of icon to show. Members
 * marked Ignore, plus isInUse, live only in memory and are lost when a row is read back. The four
 * subclasses add no members.
 */
using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Json;
using static QuaroRix.Json.jsonGmdKonfig;
using Microsoft.Maui.Graphics;
using SQLite;

namespace QuaroRix.Sql;

public class menuItem : itemBase
{
    private Guid _KachelGid;
    private int _MenuGroupReihung;
    private int _KachelId;
    private int _Position;
    private string _Text;
    private string _IconImage;
    private Gem2GoFunktion _funktion;
    private int _KachelFunktionTypId;
    private int _TypoOnr;
    private int _GelbeseiteTypId;
    private string _TextColor;
    private string _MenuTextColor;
    private string _BackgroundColor;
    private string _BorderColor;
    private string _BackgroundImage;
    private string _DefaultImage;
    private int _DetailOnr;
    private string _ExternalLink;
    private bool _OpenNativ;
    private bool _AdditionalFilter;
    private int _TypId;
    private bool _ShowListImage;
    private int _ListImageTyp;
    private bool _IsHighlight;
    private bool _IsQuickLink;
    private int _QuickLinkReihung;
    private int _DefaultLayoutTypId;
    private string _FontChar;
    private bool _SendPush;
    private string _SearchTerm;
    private int _GroupId;
    private DateTime _lastUsed;
    private int _usedCounter;

    [SQLite.Ignore]
    public bool isInUse { get; set; }
    /// <summary>
    /// Indexed column; if the JSON gid does not parse as a Guid, it keeps its previous value, which
    /// is Guid.Empty on a new instance.
    /// </summary>
    [SQLite.Indexed]
    public Guid KachelGid { get => _KachelGid; set => _KachelGid = value; }
    /// <summary>
    /// GruppeReihung, KachelId, GroupId, LastUsed and UsedCounter use plain setters without
    /// SetProperty; of these, only KachelId is filled by loadJsonData.
    /// </summary>
    public int GruppeReihung
    {
        get => _MenuGroupReihung;
        set => _MenuGroupReihung = value;
    }
    public int KachelId
    {
        get => _KachelId;
        set => _KachelId = value;
    }
    public int Position { get => _Position; set => SetProperty(ref _Position, value); }
    [MaxLength(56)]
    public string Text { get => _Text; set => SetProperty(ref _Text, value); }
    [MaxLength(1024)]
    public string IconImage { get => _IconImage; set => SetProperty(ref _IconImage, value); }
    /// <summary>
    /// Stored column whose value drives ShowInFeedHeader and FeedReihung.
    /// </summary>
    public Gem2GoFunktion KachelFunktion { get => _funktion; set => SetProperty(ref _funktion, value); }
    /// <summary>
    /// Copied from JSON but not persisted, so an item read back from the database has 0 here.
    /// </summary>
    [Ignore]
    public int KachelFunktionTypId { get => _KachelFunktionTypId; set => SetProperty(ref _KachelFunktionTypId, value); }
    public int TypoOnr { get => _TypoOnr; set => SetProperty(ref _TypoOnr, value); }
    public int GelbeseiteTypId { get => _GelbeseiteTypId; set => SetProperty(ref _GelbeseiteTypId, value); }
    /// <summary>
    /// Color columns hold at most six characters; loadJsonData passes every incoming color through
    /// getColorStringNormalized first.
    /// </summary>
    [MaxLength(6)]
    public string TextColor { get => _TextColor; set => SetProperty(ref _TextColor, value); }
    [MaxLength(6)]
    public string MenuTextColor { get => _MenuTextColor; set => SetProperty(ref _MenuTextColor, value); }
    [MaxLength(6)]
    public string BackgroundColor { get => _BackgroundColor; set => SetProperty(ref _BackgroundColor, value); }
    [MaxLength(6)]
    public string BorderColor { get => _BorderColor; set => SetProperty(ref _BorderColor, value); }
    [MaxLength(1024)]
    public string BackgroundImage { get => _BackgroundImage; set => SetProperty(ref _BackgroundImage, value); }
    [MaxLength(1024)]
    public string DefaultImage { get => _DefaultImage; set => SetProperty(ref _DefaultImage, value); }
    public int DetailOnr { get => _DetailOnr; set => SetProperty(ref _DetailOnr, value); }
    [MaxLength(1024)]
    public string ExternalLink { get => _ExternalLink; set => SetProperty(ref _ExternalLink, value); }
    public bool OpenNativ { get => _OpenNativ; set => SetProperty(ref _OpenNativ, value); }
    public bool AdditionalFilter { get => _AdditionalFilter; set => SetProperty(ref _AdditionalFilter, value); }
    public int TypId { get => _TypId; set => SetProperty(ref _TypId, value); }
    public bool ShowListImage { get => _ShowListImage; set => SetProperty(ref _ShowListImage, value); }
    public int ListImageTyp { get => _ListImageTyp; set => SetProperty(ref _ListImageTyp, value); }
    public bool IsHighlight { get => _IsHighlight; set => SetProperty(ref _IsHighlight, value); }
    public bool IsQuickLink { get => _IsQuickLink; set => SetProperty(ref _IsQuickLink, value); }
    public int QuickLinkReihung { get => _QuickLinkReihung; set => SetProperty(ref _QuickLinkReihung, value); }
    public int DefaultLayoutTypId { get => _DefaultLayoutTypId; set => SetProperty(ref _DefaultLayoutTypId, value); }
    [MaxLength(6)]
    public string FontChar { get => _FontChar; set => SetProperty(ref _FontChar, value); }
    /// <summary>The tile's FontAwesome glyph, shown instead of an image when set.</summary>
    [Ignore] public string FAImage { get => _FontChar; }
    public bool SendPush { get => _SendPush; set => SetProperty(ref _SendPush, value); }
    /// <summary>
    /// Not persisted, like KachelFunktionTypId; only a freshly loaded item carries the search term.
    /// </summary>
    [Ignore]
    public string SearchTerm { get => _SearchTerm; set => SetProperty(ref _SearchTerm, value); }
    public int GroupId
    {
        get => _GroupId; set => _GroupId = value;
    }

    /// <summary>
    /// HasIconImage is the exact inverse, so for any tile exactly one of the two is true; an empty
    /// or null FontChar selects the icon image.
    /// </summary>
    public bool HasFontAwesomeIcon { get => !string.IsNullOrEmpty(_FontChar); }
    public bool HasIconImage { get => !HasFontAwesomeIcon; }

    /// <summary>
    /// LastUsed and UsedCounter are stored columns that loadJsonData leaves untouched, so reloading
    /// JSON onto an existing instance keeps them.
    /// </summary>
    public DateTime LastUsed
    {
        get => _lastUsed;
        set => _lastUsed = value;
    }
    public int UsedCounter
    {
        get => _usedCounter;
        set => _usedCounter = value;
    }
    /// <summary>
    /// Both branches return the result of getColor for BackgroundColor, so the property equals that
    /// result, transparent included.
    /// </summary>
    [Ignore]
    public Color GetBackgroundColor
    {
        get
        {
            var ret = getColor(this.BackgroundColor);
            if (ret == Colors.Transparent)
            {
                return Colors.Transparent;
            }
            else
            {
                return ret;
            }


        }
    }

    /// <summary>
    /// True only for newslist, newslistfromkat, newsadoolist and the two veranstaltunglist
    /// functions; every other function gives false.
    /// </summary>
    [Ignore]
    public bool ShowInFeedHeader
    {
        get
        {
            return (this.KachelFunktion == Gem2GoFunktion.veranstaltunglist
                || this.KachelFunktion == Gem2GoFunktion.veranstaltunglistfromkat
                || this.KachelFunktion == Gem2GoFunktion.newsadoolist
                || this.KachelFunktion == Gem2GoFunktion.newslist
                || this.KachelFunktion == Gem2GoFunktion.newslistfromkat
                );
        }
    }

    /// <summary>
    /// newslist and newslistfromkat give 1, the two veranstaltunglist functions give 2 and
    /// newsadoolist gives 4. Every function for which ShowInFeedHeader is true therefore gets a
    /// value below 999, and all others get 999.
    /// </summary>
    [Ignore]
    public int FeedReihung
    {
        get
        {
            if (this.KachelFunktion == Gem2GoFunktion.newslist
                || this.KachelFunktion == Gem2GoFunktion.newslistfromkat)
                return 1;
            else if (this.KachelFunktion == Gem2GoFunktion.veranstaltunglist
                || this.KachelFunktion == Gem2GoFunktion.veranstaltunglistfromkat)
                return 2;
            else if (this.KachelFunktion == Gem2GoFunktion.newsadoolist)
                return 4;
            else
            {
                return 999;
            }
        }
    }

    /// <summary>
    /// In-memory layout flags and margin, not persisted and not set anywhere in this class.
    /// </summary>
    [Ignore]
    public bool NotFirstItem { get; set; }
    [Ignore]
    public bool LastItem { get; set; }

    [Ignore]
    public Thickness BoxMargin { get; set; }


    protected override string getTitle()
    {
        return this.Text;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return this.FontChar;
    }

    /// <summary>
    /// Returns false without changes unless the source is a KachelGruppeItem; jsonIsList is
    /// ignored.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        if (source is KachelGruppeItem)
        {
            var gsItem = source as KachelGruppeItem;
            if (Guid.TryParse(gsItem.kachelgid, out var guid))
            {
                this.KachelGid = guid;
            }

            this.Position = gsItem.position;
            this.KachelId = gsItem.kachelId;
            this.KachelFunktion = gsItem.getFunktion;
            this.KachelFunktionTypId = gsItem.funktiontypid;
            this.TypoOnr = gsItem.typoonr;
            // TypId and DetailOnr come from the getTyp and getDetailOnr members of the JSON item
            // rather than from raw fields.
            this.TypId = gsItem.getTyp;
            this.GelbeseiteTypId = gsItem.gelbeseite_typid;
            // IconImage takes icon only when fontChar is null or empty; with a glyph present it is
            // null, so the JSON never leaves both set.
            this.IconImage = string.IsNullOrEmpty(gsItem.fontChar) ? gsItem.icon : null;
            this.Text = gsItem.icontext;
            this.TextColor = getColorStringNormalized(gsItem.textcolor);
            this.BackgroundColor = getColorStringNormalized(gsItem.bgcolor);
            this.BorderColor = getColorStringNormalized(gsItem.borderColor);
            this.MenuTextColor = getColorStringNormalized(gsItem.menuTextColor);
            this.BackgroundImage = gsItem.bgimg;
            this.DefaultImage = gsItem.defaultimg;
            this.DetailOnr = gsItem.getDetailOnr;
            this.ExternalLink = gsItem.externallink;
            this.OpenNativ = gsItem.opennativ;
            this.AdditionalFilter = gsItem.additionalFilter;
            this.ShowListImage = gsItem.showListImage;
            this.ListImageTyp = gsItem.listImageTyp;
            // FontChar is copied even when empty, and HasFontAwesomeIcon then turns false.
            this.FontChar = gsItem.fontChar;
            this.IsHighlight = gsItem.ishighlight;
            this.IsQuickLink = gsItem.isquicklink;
            this.QuickLinkReihung = gsItem.quicklinkreihung;
            this.DefaultLayoutTypId = gsItem.defaultLayoutTypId;
            this.SendPush = gsItem.sendPush;
            this.SearchTerm = gsItem.searchterm;

            return true;
        }
        return false;
    }
}

/// <summary>
/// Adds nothing to menuItem; as a separate class it gets its own sqlite-net table under its class
/// name.
/// </summary>
public class menuItemTalberex : menuItem
{
}

public class menuItemGemeindekarte : menuItem
{
}


public class menuItemBonus : menuItem
{
}


public class menuItemGemCard : menuItem
{
}
