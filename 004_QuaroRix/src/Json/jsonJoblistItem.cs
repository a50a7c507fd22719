/*
 * Describes one entry of a job list as a data-contract object with text, date, location, provider,
 * salary, file and id-list fields. Each property is marked [DataMember] and writes through
 * SetProperty from jsonDataItem, passing its backing field by reference. Reads return the field
 * unchanged. A new item starts with empty strings, DateTime.MinValue for datum, null lists and
 * int.MinValue for datenquelleId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;


namespace QuaroRix.Json;

[DataContract]
public class jsonJobListItem : jsonDataItem
{
    public jsonJobListItem()
    {
    }

    private string _bez = string.Empty;

    [DataMember] public string bez {
        get => _bez;
        set => SetProperty(ref _bez, value);
    }

    private string _teaser = string.Empty;

    [DataMember]
    public string teaser
    {
        get => _teaser;
        set => SetProperty(ref _teaser, value);
    }

    private string _vorschautext = string.Empty;

    [DataMember]
    public string vorschautext
    {
        get => _vorschautext;
        set => SetProperty(ref _vorschautext, value);
    }

    private string _firmenName = string.Empty;

    [DataMember]
    public string firmenName
    {
        get => _firmenName;
        set => SetProperty(ref _firmenName, value);
    }

    private DateTime _datum = DateTime.MinValue;

    [DataMember]
    public DateTime datum
    {
        get => _datum;
        set => SetProperty(ref _datum, value);
    }

    private string _ortname = string.Empty;

    [DataMember]
    public string ortname
    {
        get => _ortname;
        set => SetProperty(ref _ortname, value);
    }

    /// <summary>
    /// The backing field is named _detailUrl but the member is exposed as link. Because
    /// [DataMember] sets no Name here, the contract name is the property name, link.
    /// </summary>
    private string _detailUrl = string.Empty;

    [DataMember]
    public string link
    {
        get => _detailUrl;
        set => SetProperty(ref _detailUrl, value);
    }

    private string _providerLogoUrl = string.Empty;

    [DataMember]
    public string providerlogourl
    {
        get => _providerLogoUrl;
        set => SetProperty(ref _providerLogoUrl, value);
    }

    private string _salary = string.Empty;

    [DataMember]
    public string salary
    {
        get => _salary;
        set => SetProperty(ref _salary, value);
    }

    /// <summary>
    /// typids and jobtypids are declared non-nullable but are backed by nullable fields with no
    /// initializer, so their getters return null until a list is assigned. Callers must check for
    /// null before iterating.
    /// </summary>
    private List<int>? _typids;

    [DataMember]
    public List<int> typids
    {
        get => _typids;
        set => SetProperty(ref _typids, value);
    }

    private List<int>? _jobtypids;

    [DataMember]
    public List<int> jobtypids
    {
        get => _jobtypids;
        set => SetProperty(ref _jobtypids, value);
    }

    /// <summary>
    /// datenquelleId starts at int.MinValue instead of 0, so a freshly constructed item can be told
    /// apart from one that was given the id 0.
    /// </summary>
    private int _datenquelleId = int.MinValue;

    [DataMember]
    public int datenquelleId
    {
        get => _datenquelleId;
        set => SetProperty(ref _datenquelleId, value);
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

    /// <summary>
    /// dateisize is kept as a string, not a number, so whatever size text is assigned is returned
    /// exactly as it was stored.
    /// </summary>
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

    private string _providerName = string.Empty;

    [DataMember]
    public string providerName
    {
        get => _providerName;
        set => SetProperty(ref _providerName, value);
    }

    private string _providerUrl = string.Empty;

    [DataMember]
    public string providerUrl
    {
        get => _providerUrl;
        set => SetProperty(ref _providerUrl, value);
    }
}
