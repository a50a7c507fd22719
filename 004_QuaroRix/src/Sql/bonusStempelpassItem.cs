/*
 * Represents one stamp-pass entry. loadJsonData copies a jsonBonusStempelpasslist record into
 * change-notifying properties and builds child gelbeseiteItem and fotogalerieItem objects from the
 * nested lists. It then derives the coordinates, the image aspect and the formatted date.
 * Read-only computed properties turn that state into display values such as the progress colour,
 * the spacing, and the letter shown when no logo exists. Properties marked SQLite.Ignore are not
 * mapped to a column by sqlite-net.
 */
namespace QuaroRix.Sql;
/// <summary>
/// Item -> Stempelpaesse
/// </summary>
public class bonusStempelpassItem : itemBase
{
    private string _Bezeichnung;
    public string Bezeichnung
    {
        get => _Bezeichnung;
        set => SetProperty(ref _Bezeichnung, value);
    }

    private DateTime _Datum;
    public DateTime Datum
    {
        get => _Datum;
        set => SetProperty(ref _Datum, value);
    }

    private DateTime _GueltigBis;
    public DateTime GueltigBis
    {
        get => _GueltigBis;
        set => SetProperty(ref _GueltigBis, value);
    }

    private DateTime _GueltigAb;
    public DateTime GueltigAb
    {
        get => _GueltigAb;
        set => SetProperty(ref _GueltigAb, value);
    }

    private string _text;
    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    private string _Disclaimer;
    public string Disclaimer
    {
        get => _Disclaimer;
        set => SetProperty(ref _Disclaimer, value);
    }

    private int _AnzahlStempel;
    public int AnzahlStempel
    {
        get => _AnzahlStempel;
        set => SetProperty(ref _AnzahlStempel, value);
    }

    private int _AnzahlProBenutzer;
    public int AnzahlProBenutzer
    {
        get => _AnzahlProBenutzer;
        set => SetProperty(ref _AnzahlProBenutzer, value);
    }

    private int _AnzahlGesammelt = 0;
    public int AnzahlGesammelt
    {
        get => _AnzahlGesammelt;
        set => SetProperty(ref _AnzahlGesammelt, value);
    }

    private string _Foto;
    public string Foto
    {
        get => _Foto;
        set => SetProperty(ref _Foto, value);
    }

    private string _MapIcon;
    public string MapIcon
    {
        get => _MapIcon;
        set => SetProperty(ref _MapIcon, value);
    }

    private string _MapIconDesc;
    public string MapIconDesc
    {
        get => _MapIconDesc;
        set => SetProperty(ref _MapIconDesc, value);
    }

    private bool _CanBenutzerCashStempelpass;
    public bool CanBenutzerCashStempelpass
    {
        get => _CanBenutzerCashStempelpass;
        set => SetProperty(ref _CanBenutzerCashStempelpass, value);
    }
    
    private bool _CanBenutzerInsertStempelpass;
    public bool CanBenutzerInsertStempelpass
    {
        get => _CanBenutzerInsertStempelpass;
        set => SetProperty(ref _CanBenutzerInsertStempelpass, value);
    }

    /// <summary>
    /// Not mapped to a column, so each new instance starts with the default true set on the backing
    /// field below.
    /// </summary>
    [SQLite.Ignore]
    public bool HasReminder
    {
        get => _HasReminder;
        set
        {
            SetProperty(ref _HasReminder, value);
        }
    }
    private bool _HasReminder = true;

    private bool _IsFavorit;
    public bool IsFavorit
    {
        get => _IsFavorit;
        set => SetProperty(ref _IsFavorit, value);
    }

    /// <summary>
    /// Gives three units of spacing only when no distance text is shown, and zero when
    /// DistanceAvailable is true.
    /// </summary>
    public double Spacing => DistanceAvailable ? 0 : 3;

    private int _QrCodeOnr;
    public int QrCodeOnr
    {
        get => _QrCodeOnr;
        set
        {
            SetProperty(ref _QrCodeOnr, value);
        }
    }



    /// <summary>
    /// Zero and negative stamp counts both display as '0'; for example -2 gives '0' and 7 gives
    /// '7'.
    /// </summary>
    public string PunkteString
    {
        get
        {
            if (AnzahlStempel > 0)
                return AnzahlStempel.ToString();
            else
                return "0";
        }
    }
    private bool _IsStempelAktiv;
    public bool IsStempelAktiv
    {
        get => _IsStempelAktiv;
        set => SetProperty(ref _IsStempelAktiv, value);
    }

    private double _Progress;
    public double Progress
    {
        get => _Progress;
        set => SetProperty(ref _Progress, value);
    }
    /// <summary>
    /// Returns white only when all of these checks pass: fewer stamps are collected than
    /// AnzahlProBenutzer, GueltigBis is unset (MinValue) or not yet past in local time, Progress is
    /// strictly between 0 and 1, and BonusAreaColor has the one hex value compared here. In every
    /// other case it returns transparent. Example: with 2 of 5 collected, Progress 0.4 and the
    /// matching colour the result is white; with Progress 1.0 it is transparent.
    /// </summary>
    public Color BonusAreaProgressColor
    {
        get
        {
            if (AnzahlGesammelt < AnzahlProBenutzer)
            {
                if ((GueltigBis == DateTime.MinValue || GueltigBis.ToLocalTime() >= DateTime.Now))
                    if (_Progress > 0 && _Progress < 1.0 && BonusAreaColor.ToHex() == Color.FromHex("4d0099").ToHex())
                        return Color.FromHex("FFFFFF");

            }
            return Colors.Transparent;
        }
    }
    /// <summary>
    /// Follows BonusAreaProgressColor, so the progress bar shows only in the white case above.
    /// </summary>
    public bool IsProgressVisible
    {
        get
        {
            return BonusAreaProgressColor != Colors.Transparent;
        }
    }    

    private Color _BonusAreaColor;
    public Color BonusAreaColor
    {
        get => _BonusAreaColor;
        set => SetProperty(ref _BonusAreaColor, value);
    }

    /// <summary>
    /// The setter stores the list directly instead of calling SetProperty, unlike the scalar
    /// properties.
    /// </summary>
    private List<gelbeseiteItem> _GelbeSeiteList;
    public List<gelbeseiteItem> GelbeSeiteList
    {
        get => _GelbeSeiteList;
        set
        {
            _GelbeSeiteList = value;
        }
    }

    private List<fotogalerieItem> _Fotos;
    public List<fotogalerieItem> Fotos
    {
        get => _Fotos;
        set
        {
            _Fotos = value;
        }
    }


    private string _Distance;
    public string Distance
    {
        get => _Distance;
        set => SetProperty(ref _Distance, value);
    }
    /// <summary>
    /// True for any non-empty Distance text; Spacing depends on it.
    /// </summary>
    public bool DistanceAvailable => !string.IsNullOrEmpty(Distance);

    public bool SubVisible => !string.IsNullOrEmpty(GelbeseiteName);

    private string _GelbeseiteName;
    public string GelbeseiteName
    {
        get => _GelbeseiteName;
        set => SetProperty(ref _GelbeseiteName, value);
    }

    private int _GelbeseiteOnr;
    public int GelbeseiteOnr
    {
        get => _GelbeseiteOnr;
        set => SetProperty(ref _GelbeseiteOnr, value);
    }

    private bool _IsGelbeseiteFavorit;
    public bool IsGelbeseiteFavorit
    {
        get => _IsGelbeseiteFavorit;
        set => SetProperty(ref _IsGelbeseiteFavorit, value);
    }

    /// <summary>
    /// An empty or null stored value falls back to Tools.instanceConfig.MobileName on read, so HasP
    /// and PLetter see that name rather than the empty value.
    /// </summary>
    private string _P;
    public string P
    {
        get
        {
            if (string.IsNullOrEmpty(_P))
                return Tools.instanceConfig.MobileName;
            else
                return _P;
        }
        set => SetProperty(ref _P, value);
    }

    private string _PLogo;
    public string PLogo
    {
        get => _PLogo;
        set => SetProperty(ref _PLogo, value);
    }

    protected override string getTitle()
    {
        return Bezeichnung;
    }

    [SQLite.Ignore]
    public string SubTitleFormat { get; set; }
    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return Foto;
    }

    private string _VorschauText;
    public string VorschauText
    {
        get => _VorschauText;
        set => SetProperty(ref _VorschauText, value);
    }

    [SQLite.Ignore]
    public bool HasPLogo => !string.IsNullOrEmpty(PLogo);
    /// <summary>
    /// Returns the first character of P, or empty when a logo exists or P is empty. Example: P
    /// 'Abc' without PLogo gives 'A'.
    /// </summary>
    [SQLite.Ignore]
    public string PLetter
    {
        get
        {
            if (HasPLogo || string.IsNullOrEmpty(P))
                return "";
            else
                return P.Substring(0, 1);
        }
    }
    [SQLite.Ignore]
    public bool HasPLetter => !HasPLogo && !string.IsNullOrEmpty(PLetter);
    [SQLite.Ignore]
    public bool HasVorschauText => !string.IsNullOrWhiteSpace(VorschauText);
    [SQLite.Ignore]
    public bool HasP => !string.IsNullOrWhiteSpace(P);
    
    /// <summary>
    /// Returns false and leaves the item unchanged for any source other than
    /// jsonBonusStempelpasslist. Otherwise it copies the scalar fields first, then builds the child
    /// lists, and finally derives the location and date from them.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, QuaroRix.Json.jsonDataItem source)
    {
        if (source is QuaroRix.Json.jsonBonusStempelpasslist)
        {
            QuaroRix.Json.jsonBonusStempelpasslist jsonBSP = source as QuaroRix.Json.jsonBonusStempelpasslist;
            // Ot is set to the same fixed type string whatever the source contains.
            Ot = "BONUS_STEMPELPASS";
            Bezeichnung = jsonBSP.bez;
            Datum = jsonBSP.datum;
            GueltigAb = jsonBSP.gueltigAb;
            GueltigBis = jsonBSP.gueltigBis;
            Text = jsonBSP.text;
            Disclaimer = jsonBSP.disclaimer;
            AnzahlStempel = jsonBSP.anzahlstempel;
            AnzahlProBenutzer = jsonBSP.anzahlprobenutzer;
            Foto = jsonBSP.foto;
            AnzahlGesammelt = jsonBSP.anzahlgesammelt;
            // Cleared before the optional rebuild below, so a reload with a missing or empty
            // gslist does not keep an earlier list.
            GelbeSeiteList = null;
            IsFavorit = jsonBSP.IsFavorit;
            Progress = jsonBSP.Progress;
            IsGelbeseiteFavorit = jsonBSP.IsGelbeseiteFavorit;
            GelbeseiteName = jsonBSP.GelbeseiteName;
            GelbeseiteOnr = jsonBSP.GelbeseiteOnr;
            BonusAreaColor = jsonBSP.BonusAreaColor;
            IsStempelAktiv = jsonBSP.IsStempelAktiv;
            Distance = jsonBSP.Distance;
            MapIcon = jsonBSP.mapicon;
            MapIconDesc = jsonBSP.mapicondesc;
            CanBenutzerCashStempelpass = jsonBSP.canBenutzerCashStempelpass;
            CanBenutzerInsertStempelpass = jsonBSP.canBenutzerInsertStempelpass;
            QrCodeOnr = jsonBSP.qrcodeonr;
            P = jsonBSP.p;
            if (jsonBSP.gslist != null && jsonBSP.gslist.Count > 0)
            {
                GelbeSeiteList = new();
                foreach (QuaroRix.Json.jsonGelbeSeiteListItem gs in jsonBSP.gslist)
                {
                    gelbeseiteItem i = new();
                    // Each child is loaded with this item's Gnr and the same jsonIsList flag.
                    i.loadFromJson(Gnr, jsonIsList, gs);
                    GelbeSeiteList.Add(i);
                }
            }

            // Preview text and image size are read only for list-form JSON; in detail form
            // VorschauText and the aspect keep their earlier values.
            if (jsonIsList == true)
            {
                if (!string.IsNullOrWhiteSpace(jsonBSP.vorschautext))
                {
                    // Removes everything from '<' to the next '>' and then trims; for example
                    // '<p>Hello</p> ' becomes 'Hello'.
                    VorschauText = System.Text.RegularExpressions.Regex.Replace(jsonBSP.vorschautext, "<[^>]*>", string.Empty).Trim();
                }

                if (jsonBSP.imgw > 0 && jsonBSP.imgh > 0)
                {
                    ImgW = jsonBSP.imgw;
                    ImgH = jsonBSP.imgh;
                    // The tolerance is 5% of the larger side, and sides that differ by less than
                    // it count as square. Example: 1000 wide by 980 high gives tolerance 50 and
                    // difference 20, so Full. 800 wide by 1200 high gives tolerance 60 and
                    // difference 400, so Portrait.
                    double fTolerance = (ImgH > ImgW ? ImgH : ImgW) * 0.05;
                    bool isQuadratic = Math.Abs(ImgW - ImgH) < fTolerance;
                    eImageAspect = isQuadratic ? ImageAspect.Full : (ImgH > ImgW ? ImageAspect.Portrait : ImageAspect.Landscape);
                }
            }

            // Reset first so a reload without fotos leaves null rather than the previous list; an
            // empty fotos array yields an empty list, not null.
            Fotos = null;
            if (jsonBSP.fotos != null)
            {
                Fotos = new List<fotogalerieItem>();

                foreach (QuaroRix.Json.jsonFotogalerieListItem fg in jsonBSP.fotos)
                {
                    fotogalerieItem i = new();
                    i.loadFromJson(Gnr, jsonIsList, fg);
                    Fotos.Add(i);
                }
            }

            if (GelbeSeiteList != null && GelbeSeiteList.Count > 0)
            {
                // Coordinates are taken from the first linked entry only, and Pot is set only in
                // this case.
                Latitude = GelbeSeiteList.FirstOrDefault().Latitude;
                Longitude = GelbeSeiteList.FirstOrDefault().Longitude;
                Pot = "GELBESEITE";
            }
            // MinValue means no start date, and then SetFormattedDate is not called.
            if (GueltigAb != DateTime.MinValue)
                SetFormattedDate(GueltigAb.ToLocalTime());
            return true;
        }
        else
            return false;
    }

}
