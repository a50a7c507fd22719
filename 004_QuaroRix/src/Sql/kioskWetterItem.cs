/*
 * Holds one weather entry for a kiosk screen. loadJsonData copies every field of a jsonWetterInfo
 * onto bindable properties, and the itemBase overrides expose Bez as title and Datum as subtitle.
 * Each setter goes through the inherited SetProperty, so values take the same path whether they
 * come from JSON or are set by hand.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using Microsoft.Maui.Graphics;
using SQLite;

namespace QuaroRix.Sql;

public class kioskWetterItem : itemBase
{
    private string _Bez;
    public string Bez { get => _Bez; set => SetProperty(ref _Bez, value); }

    private int _Tempminc;
    public int Tempminc { get => _Tempminc; set => SetProperty(ref _Tempminc, value); }

    private int _Tempmaxc;
    public int Tempmaxc { get => _Tempmaxc; set => SetProperty(ref _Tempmaxc, value); }

    private string _Daytimetext;
    public string Daytimetext { get => _Daytimetext; set => SetProperty(ref _Daytimetext, value); }

    private string _Datum;
    public string Datum { get => _Datum; set => SetProperty(ref _Datum, value); }

    private string _Dayname;
    public string Dayname { get => _Dayname; set => SetProperty(ref _Dayname, value); }

    private string _Winddirectionname;
    public string Winddirectionname { get => _Winddirectionname; set => SetProperty(ref _Winddirectionname, value); }

    private int _Winddirection;
    public int Winddirection { get => _Winddirection; set => SetProperty(ref _Winddirection, value); }

    private string _Wind;
    public string Wind { get => _Wind; set => SetProperty(ref _Wind, value); }

    private string _Wettername;
    public string Wettername { get => _Wettername; set => SetProperty(ref _Wettername, value); }

    private string _Precipitationtext;
    public string Precipitationtext { get => _Precipitationtext; set => SetProperty(ref _Precipitationtext, value); }

    private int _Precipitation;
    public int Precipitation { get => _Precipitation; set => SetProperty(ref _Precipitation, value); }

    private string _FontChar;
    public string FontChar { get => _FontChar; set => SetProperty(ref _FontChar, value); }

    private bool _IsNow;
    public bool IsNow { get => _IsNow; set => SetProperty(ref _IsNow, value); }

    /// <summary>
    /// Title is the entry's Bez, which is still null until loadJsonData or a caller sets it.
    /// </summary>
    protected override string getTitle()
    {
        return this.Bez;
    }

    protected override string getSubTitle()
    {
        return this.Datum;
    }

    protected override string getImage()
    {
        // Always null; the only icon-like value this item holds is the FontChar string.
        return null;
    }

    /// <summary>
    /// Accepts only a jsonWetterInfo. Any other type, or a null source, returns false and leaves
    /// all properties unchanged. jsonIsList is not consulted, so list and single responses map the
    /// same way.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        if (source is jsonWetterInfo)
        {
            var gsItem = source as jsonWetterInfo;
            this.Bez = gsItem.bez;
            this.Tempminc = gsItem.tempminc;
            this.Tempmaxc = gsItem.tempmaxc;
            this.Daytimetext = gsItem.daytimetext;
            this.Datum = gsItem.datum;
            this.Dayname = gsItem.dayname;
            this.Winddirectionname = gsItem.winddirectionname;
            this.Winddirection = gsItem.winddirection;
            this.Wind = gsItem.wind;
            this.Wettername = gsItem.wettername;
            this.Precipitationtext = gsItem.precipitationtext;
            this.Precipitation = gsItem.precipitation;
            // Every field is copied as is, without conversion, so temperatures, wind direction and
            // precipitation keep the integer values sent in the JSON.
            IsNow = gsItem.isnow;
            FontChar = gsItem.fontChar;
            return true;
        }
        return false;
    }
}
