using System.Runtime.Serialization;

namespace QuaroRix.Json
{
  /// <summary>
  /// Data-contract item for one video entry: title, text, a date string and two URL strings, each
  /// starting empty and set through the inherited SetProperty.
  /// </summary>
  [DataContract]
  public class jsonVideoItem : jsonDataItem
  {
    private string _bez = string.Empty;
    [DataMember]
    public string bez
    {
      get => _bez;
      set => SetProperty(ref _bez, value);
    }
    private string _text = string.Empty;
    [DataMember]
    public string text
    {
      get => _text;
      set => SetProperty(ref _text, value);
    }
    private string _datum = string.Empty;
    [DataMember]
    public string datum
    {
      get => _datum;
      set => SetProperty(ref _datum, value);
    }
    /// <summary>
    /// videourl and weburl are separate strings; nothing here checks that either is a well-formed
    /// URL.
    /// </summary>
    private string _videourl = string.Empty;
    [DataMember]
    public string videourl
    {
      get => _videourl;
      set => SetProperty(ref _videourl, value);
    }
    private string _weburl = string.Empty;
    [DataMember]
    public string weburl
    {
      get => _weburl;
      set => SetProperty(ref _weburl, value);
    }
  }
}
