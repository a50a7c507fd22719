/*
 * Data-contract item of plain values: a bez label, the integers tempminc and tempmaxc, date and
 * day-name text, wind and precipitation values each paired with text, a fontChar string and an
 * isnow flag; strings start empty and numbers at 0.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
  [DataContract]
  public class jsonWetterInfo : jsonDataItem
  {
    private string _bez = string.Empty;
    [DataMember]
    public string bez
    {
      get => _bez;
      set => SetProperty(ref _bez, value);
    }

    /// <summary>
    /// tempminc and tempmaxc are independent integers, and nothing here keeps tempminc from
    /// exceeding tempmaxc.
    /// </summary>
    private int _tempminc;
    [DataMember]
    public int tempminc
    {
      get => _tempminc;
      set => SetProperty(ref _tempminc, value);
    }
    private int _tempmaxc;
    [DataMember]
    public int tempmaxc
    {
      get => _tempmaxc;
      set => SetProperty(ref _tempmaxc, value);
    }

    private string _daytimetext = string.Empty;
    [DataMember]
    public string daytimetext
    {
      get => _daytimetext;
      set => SetProperty(ref _daytimetext, value);
    }

    /// <summary>
    /// datum and dayname are both plain strings, so this type does no date parsing or day lookup
    /// and the two can disagree.
    /// </summary>
    private string _datum = string.Empty;
    [DataMember]
    public string datum
    {
      get => _datum;
      set => SetProperty(ref _datum, value);
    }

    private string _dayname = string.Empty;
    [DataMember]
    public string dayname
    {
      get => _dayname;
      set => SetProperty(ref _dayname, value);
    }

    private string _winddirectionname = string.Empty;
    [DataMember]
    public string winddirectionname
    {
      get => _winddirectionname;
      set => SetProperty(ref _winddirectionname, value);
    }

    /// <summary>
    /// winddirection is an int kept apart from winddirectionname, and setting one does not update
    /// the other.
    /// </summary>
    private int _winddirection;
    [DataMember]
    public int winddirection
    {
      get => _winddirection;
      set => SetProperty(ref _winddirection, value);
    }

    private string _wind = string.Empty;
    [DataMember]
    public string wind
    {
      get => _wind;
      set => SetProperty(ref _wind, value);
    }

    private string _wettername = string.Empty;
    [DataMember]
    public string wettername
    {
      get => _wettername;
      set => SetProperty(ref _wettername, value);
    }
    private string _precipitationtext = string.Empty;
    [DataMember]
    public string precipitationtext
    {
      get => _precipitationtext;
      set => SetProperty(ref _precipitationtext, value);
    }
    /// <summary>
    /// precipitation and precipitationtext are also stored separately and are not derived from each
    /// other.
    /// </summary>
    private int _precipitation;
    [DataMember]
    public int precipitation
    {
      get => _precipitation;
      set => SetProperty(ref _precipitation, value);
    }
    private string _fontChar = string.Empty;
    [DataMember]
    public string fontChar
    {
      get => _fontChar;
      set => SetProperty(ref _fontChar, value);
    }
    /// <summary>
    /// isnow is a stored flag, not computed from datum or the current clock.
    /// </summary>
    private bool _isnow;
    [DataMember]
    public bool isnow
    {
      get => _isnow;
      set => SetProperty(ref _isnow, value);
    }
  }
}
