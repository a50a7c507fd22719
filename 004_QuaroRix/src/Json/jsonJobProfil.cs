/*
 * Holds one job profile as a data-contract object with text fields, two dates, several integer
 * numbers and type fields, each exposed through a property marked [DataMember]. Every setter
 * passes its backing field by reference to SetProperty, which it inherits from jsonDataItem, so
 * all writes take one shared path. Getters return the stored field unchanged. A new instance
 * starts with empty strings, zero numbers and DateTime.MinValue for both dates.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json;

[DataContract]
public class jsonJobProfil : jsonDataItem
{
    public jsonJobProfil()
    {
    }

    private string _bez = string.Empty;

    [DataMember] public string bez
    {
        get => _bez;
        set => SetProperty(ref _bez, value);
    }

    private string _vorschauText = string.Empty;

    [DataMember]
    public string vorschautext
    {
        get => _vorschauText;
        set => SetProperty(ref _vorschauText, value);
    }

    private string _text = string.Empty;

    [DataMember]
    public string text
    {
        get => _text;
        set => SetProperty(ref _text, value);
    }

    private string _firma = string.Empty;

    [DataMember]
    public string firma
    {
        get => _firma;
        set => SetProperty(ref _firma, value);
    }

    /// <summary>
    /// adatum and bdatum start at DateTime.MinValue rather than a real date, so code that reads
    /// them can compare against MinValue to tell that no date was set.
    /// </summary>
    private DateTime _adatum = DateTime.MinValue;

    [DataMember]
    public DateTime adatum
    {
        get => _adatum;
        set => SetProperty(ref _adatum, value);
    }

    private DateTime _bdatum = DateTime.MinValue;

    [DataMember]
    public DateTime bdatum
    {
        get => _bdatum;
        set => SetProperty(ref _bdatum, value);
    }

    private string _ortname = string.Empty;

    [DataMember]
    public string ortname
    {
        get => _ortname;
        set => SetProperty(ref _ortname, value);
    }

    private string _link = string.Empty;

    [DataMember]
    public string link
    {
        get => _link;
        set => SetProperty(ref _link, value);
    }

    /// <summary>
    /// _gsonr and _gsgnr have no initializer, so they start at 0, the same value _typid is given
    /// explicitly.
    /// </summary>
    private int _gsonr;

    [DataMember]
    public int gsonr
    {
        get => _gsonr;
        set => SetProperty(ref _gsonr, value);
    }

    private int _gsgnr;

    [DataMember]
    public int gsgnr
    {
        get => _gsgnr;
        set => SetProperty(ref _gsgnr, value);
    }

    private int _typid = 0;

    [DataMember]
    public int typid
    {
        get => _typid;
        set => SetProperty(ref _typid, value);
    }

    private string _typbez = string.Empty;

    [DataMember]
    public string typbez
    {
        get => _typbez;
        set => SetProperty(ref _typbez, value);
    }


    private int _typoonr;

    [DataMember]
    public int typoonr
    {
        get => _typoonr;
        set => SetProperty(ref _typoonr, value);
    }

    private string _typobez = string.Empty;

    [DataMember]
    public string typobez
    {
        get => _typobez;
        set => SetProperty(ref _typobez, value);
    }
}
