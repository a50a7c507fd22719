/*
 * Models one calendar list entry as a data-contract object: descriptive texts, a string datum
 * beside a DateTime beginndate, display flags, type fields, file and logo fields, style values,
 * image dimensions and two lists. The kalenderitems list holds further jsonKalenderListItem
 * objects, so entries can nest to any depth. Each [DataMember] property writes through SetProperty
 * from jsonDataItem with its backing field passed by reference. dtBeginnDate, by contrast, is a
 * read-only computed view over beginndate and carries no [DataMember].
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QuaroRix.Json;

[DataContract]
public class jsonKalenderListItem : jsonDataItem
{
    public jsonKalenderListItem()
    {
    }

    private string _bez = string.Empty;

    [DataMember]
    public string bez {
        get => _bez;
        set => SetProperty(ref _bez, value);
    }

    private string _name = string.Empty;

    [DataMember]
    public string name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    private string _text = string.Empty;

    [DataMember]
    public string text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    private string _vorschautext = string.Empty;

    [DataMember]
    public string vorschautext
    {
        get => _vorschautext;
        set => SetProperty(ref _vorschautext, value);
    }

    /// <summary>
    /// datum is a plain string kept beside the DateTime beginndate. Nothing here derives one from
    /// the other, so the two can disagree.
    /// </summary>
    private string _datum = string.Empty;

    [DataMember]
    public string datum
    {
        get => _datum;
        set => SetProperty(ref _datum, value);
    }

    private DateTime _beginndate = DateTime.MinValue;

    [DataMember]
    public DateTime beginndate
    {
        get => _beginndate;
        set => SetProperty(ref _beginndate, value);
    }
    
    /// <summary>
    /// Converts beginndate to local time but passes DateTime.MinValue through unchanged, so an
    /// unset date stays recognizable instead of being shifted by the local offset. For example, a
    /// UTC beginndate of 08:00 on a machine at UTC+2 reads back as 10:00. Because it has no
    /// [DataMember], this property is not part of the data contract.
    /// </summary>
    public DateTime dtBeginnDate
    {
        get
        {
            if (beginndate == DateTime.MinValue)
                return DateTime.MinValue;

            return beginndate.ToLocalTime();
        }
    }

    private string _time = string.Empty;

    [DataMember]
    public string time
    {
        get => _time;
        set => SetProperty(ref _time, value);
    }

    private bool _groupdate;

    [DataMember]
    public bool groupdate
    {
        get => _groupdate;
        set => SetProperty(ref _groupdate, value);
    }

    private bool _showtime;

    [DataMember]
    public bool showtime
    {
        get => _showtime;
        set => SetProperty(ref _showtime, value);
    }

    private int _typid = 0;

    [DataMember]
    public int typid
    {
        get => _typid;
        set => SetProperty(ref _typid, value);
    }

    /// <summary>
    /// _typbez and _typtext are nullable with no initializer, unlike most string fields here. As a
    /// result, typbez and typtext return null until set, even though their declared type is
    /// non-nullable.
    /// </summary>
    private string? _typbez;

    [DataMember]
    public string typbez
    {
        get => _typbez;
        set => SetProperty(ref _typbez, value);
    }

    private string? _typtext;

    [DataMember]
    public string typtext
    {
        get => _typtext;
        set => SetProperty(ref _typtext, value);
    }

    private string _interneInfo = string.Empty;

    [DataMember]
    public string interneInfo
    {
        get => _interneInfo;
        set => SetProperty(ref _interneInfo, value);
    }


    private string _datei = string.Empty;

    [DataMember]
    public string datei
    {
        get => _datei;
        set => SetProperty(ref _datei, value);
    }

    private string _dateibez = string.Empty;

    [DataMember]
    public string dateibez
    {
        get => _dateibez;
        set => SetProperty(ref _dateibez, value);
    }

    private string _dateisize = string.Empty;

    [DataMember]
    public string dateisize
    {
        get => _dateisize;
        set => SetProperty(ref _dateisize, value);
    }

    private string _dateiextension = string.Empty;

    [DataMember]
    public string dateiextension
    {
        get => _dateiextension;
        set => SetProperty(ref _dateiextension, value);
    }

    private string _umweltprofislogo = string.Empty;

    [DataMember]
    public string umweltprofislogo
    {
        get => _umweltprofislogo;
        set => SetProperty(ref _umweltprofislogo, value);
    }

    private string _bavlogo = string.Empty;

    [DataMember]
    public string bavlogo
    {
        get => _bavlogo;
        set => SetProperty(ref _bavlogo, value);
    }

    private string _providerurl = string.Empty;

    [DataMember]
    public string providerurl
    {
        get => _providerurl;
        set => SetProperty(ref _providerurl, value);
    }

    /// <summary>
    /// dates and kalenderitems both start null. Code walking the nested kalenderitems tree must
    /// treat null the same as an empty list, meaning the entry has no children.
    /// </summary>
    private List<VeranstaltungDatum>? _dates;

    [DataMember]
    public List<VeranstaltungDatum> dates
    {
        get => _dates;
        set => SetProperty(ref _dates, value);
    }

    private List<jsonKalenderListItem>? _kalenderItems;

    [DataMember]
    public List<jsonKalenderListItem> kalenderitems
    {
        get => _kalenderItems;
        set => SetProperty(ref _kalenderItems, value);
    }

    /// <summary>
    /// _fontChar, _facolor and _facolordark start null rather than empty, and so does _p below.
    /// </summary>
    private string? _fontChar;

    [DataMember]
    public string fontChar
    {
        get => _fontChar;
        set => SetProperty(ref _fontChar, value);
    }

    private string? _facolor;

    [DataMember]
    public string facolor
    {
        get => _facolor;
        set => SetProperty(ref _facolor, value);
    }

    private string? _facolordark;

    [DataMember]
    public string facolordark
    {
        get => _facolordark;
        set => SetProperty(ref _facolordark, value);
    }

    /// <summary>
    /// imgw and imgh start at 0, so code that uses them as a size must handle that zero value.
    /// </summary>
    private int _imgw = 0;

    [DataMember]
    public int imgw
    {
        get => _imgw;
        set => SetProperty(ref _imgw, value);
    }

    private int _imgh = 0;

    [DataMember]
    public int imgh
    {
        get => _imgh;
        set => SetProperty(ref _imgh, value);
    }

    private string? _p;

    [DataMember]
    public string p
    {
        get => _p;
        set => SetProperty(ref _p, value);
    }
}
