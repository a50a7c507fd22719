/*
 * Declares two serializable record types read from JSON. One is an office entry with contact,
 * address, coordinate and building fields; the other is an official appointment with text, file
 * attachment, place, date and time fields. Every serialized property stores into its backing field
 * through SetProperty from the base class jsonDataItem. Each type adds read-only values derived
 * from the stored data: coordinates parsed to numbers, and a begin date converted to local time.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json;

/// <summary>
/// DataMember without a Name makes each JSON key equal the property name exactly as written,
/// lowercase included, so renaming a property changes the key it expects.
/// </summary>
[DataContract()]
public class jsonAbteilungListItem : jsonDataItem //Amt
{
    string _bez = string.Empty;
    [DataMember()]
    public string bez { get => _bez; set => SetProperty(ref _bez, value); }

    string _text = string.Empty;
    [DataMember()]
    public string text { get => _text; set => SetProperty(ref _text, value); }

    string _tel = string.Empty;
    [DataMember()]
    public string tel { get => _tel; set => SetProperty(ref _tel, value); }

    string _email = string.Empty;
    [DataMember()]
    public string email { get => _email; set => SetProperty(ref _email, value); }

    string _zimmer = string.Empty;
    [DataMember()]
    public string zimmer { get => _zimmer; set => SetProperty(ref _zimmer, value); }

    string _strasse = string.Empty;
    [DataMember()]
    public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }

    string _hnr = string.Empty;
    [DataMember()]
    public string hnr { get => _hnr; set => SetProperty(ref _hnr, value); }

    string _plz = string.Empty;
    [DataMember()]
    public string plz { get => _plz; set => SetProperty(ref _plz, value); }

    string _ort = string.Empty;
    [DataMember()]
    public string ort { get => _ort; set => SetProperty(ref _ort, value); }

    /// <summary>
    /// Coordinates arrive as strings; latitude and longitude below parse them on every read through
    /// doubleFromString from the base class.
    /// </summary>
    string _lat = string.Empty;
    [DataMember()]
    public string lat { get => _lat; set => SetProperty(ref _lat, value); }

    string _lng = string.Empty;
    [DataMember()]
    public string lng { get => _lng; set => SetProperty(ref _lng, value); }

    string _person = string.Empty;
    [DataMember()]
    public string person { get => _person; set => SetProperty(ref _person, value); }

    string _latitude = string.Empty;
    /// <summary>
    /// Has no DataMember, so it is computed rather than read from JSON; it parses lat instead of
    /// using a field of its own.
    /// </summary>
    public double latitude
    {
        get
        {
            return doubleFromString(lat);
        }
    }

    string _longitude = string.Empty;
    public double longitude
    {
        get
        {
            return doubleFromString(lng);
        }
    }

    string _vorhtml = string.Empty;
    [DataMember()]
    public string vorhtml { get => _vorhtml; set => SetProperty(ref _vorhtml, value); }

    string _amtsgebaeude = string.Empty;
    [DataMember()]
    public string amtsgebaeude { get => _amtsgebaeude; set => SetProperty(ref _amtsgebaeude, value); }

    string _ueberschriftamtsgebaeude = string.Empty;
    [DataMember()]
    public string ueberschriftamtsgebaeude { get => _ueberschriftamtsgebaeude; set => SetProperty(ref _ueberschriftamtsgebaeude, value); }

    public jsonAbteilungListItem() { }
}

[DataContract()]
public class jsonAmtlicherTermin : jsonDataItem
{
    string _name = string.Empty;
    [DataMember()]
    public string name { get => _name; set => SetProperty(ref _name, value); }

    string _bez = string.Empty;
    [DataMember()]
    public string bez { get => _bez; set => SetProperty(ref _bez, value); }

    string _text = string.Empty;
    [DataMember()]
    public string text { get => _text; set => SetProperty(ref _text, value); }

    string _datei = string.Empty;
    [DataMember()]
    public string datei { get => _datei; set => SetProperty(ref _datei, value); }

    string _dateibez = string.Empty;
    [DataMember()]
    public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }

    string _dateisize = string.Empty;
    [DataMember()]
    public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }

    string _dateiextension = string.Empty;
    [DataMember()]
    public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }

    string _ort = string.Empty;
    [DataMember()]
    public string ort { get => _ort; set => SetProperty(ref _ort, value); }

    /// <summary>
    /// Date and time also arrive as plain strings, alongside beginndate, which carries the begin as
    /// a DateTime.
    /// </summary>
    string _datum = string.Empty;
    [DataMember()]
    public string datum { get => _datum; set => SetProperty(ref _datum, value); }

    string _time = string.Empty;
    [DataMember()]
    public string time { get => _time; set => SetProperty(ref _time, value); }

    DateTime _beginndate = DateTime.MinValue;
    [DataMember()]
    public DateTime beginndate { get => _beginndate; set => SetProperty(ref _beginndate, value); }
    /// <summary>
    /// Not serialized. It converts beginndate to local time but passes DateTime.MinValue, the
    /// field's initial value, through unchanged. Callers can then test for MinValue instead of
    /// receiving a value shifted by the local offset.
    /// </summary>
    public DateTime dtBeginnDate
    {
        get
        {
            return beginndate != DateTime.MinValue
                ? beginndate.ToLocalTime()
                : DateTime.MinValue;
        }
    }


    bool _showTime;
    /// <summary>
    /// The JSON key is showtime, taken from the property name, even though the field is spelled
    /// _showTime.
    /// </summary>
    [DataMember()]
    public bool showtime { get => _showTime; set => SetProperty(ref _showTime, value); }

    List<VeranstaltungDatum>? _dates;
    /// <summary>
    /// Nullable and without an initializer, so readers must handle a missing list.
    /// </summary>
    [DataMember]
    public List<VeranstaltungDatum>? dates { get => _dates; set => SetProperty(ref _dates, value); }
}
