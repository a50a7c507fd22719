/*
 * Data-contract item describing one registration entry; each serialized value is backed by a
 * private field and assigned through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
  [DataContract]
  public class jsonVeranstaltungAnmeldung : jsonDataItem
  {
    private int _benutzerOnr;
    [DataMember]
    public int benutzerOnr
    {
      get => _benutzerOnr;
      set => SetProperty(ref _benutzerOnr, value);
    }

    /// <summary>
    /// The string fields have no initializer, so anmerkung, vorname, nachname and abbreviation are
    /// null until assigned, unlike the empty-string defaults in most other items.
    /// </summary>
    private string _anmerkung;
    [DataMember]
    public string anmerkung
    {
      get => _anmerkung;
      set => SetProperty(ref _anmerkung, value);
    }

    private string _vorname;
    [DataMember]
    public string vorname
    {
      get => _vorname;
      set => SetProperty(ref _vorname, value);
    }

    private string _nachname;
    [DataMember]
    public string nachname
    {
      get => _nachname;
      set => SetProperty(ref _nachname, value);
    }

    private int _statusTypId;
    [DataMember]
    public int statusTypId
    {
      get => _statusTypId;
      set => SetProperty(ref _statusTypId, value);
    }

    private string _abbreviation;
    [DataMember]
    public string abbreviation
    {
      get => _abbreviation;
      set => SetProperty(ref _abbreviation, value);
    }

    private bool _isUser;
    [DataMember]
    public bool isUser
    {
      get => _isUser;
      set => SetProperty(ref _isUser, value);
    }
    
    /// <summary>
    /// Stays DateTime.MinValue until assigned; the type is written with its full System name
    /// because this file has no using System.
    /// </summary>
    private System.DateTime _datum;
    [DataMember]
    public System.DateTime datum
    {
      get => _datum;
      set => SetProperty(ref _datum, value);
    }
  }
}
