/*
 * Holds a Datenschutz entry with its Bezeichnung as title and Text as subtitle, plus a HasApp
 * flag. The JSON loader rejects every source, so values are set directly.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql;
/// <summary>
/// Item -> Datenschutz
/// </summary>
public class datenschutzItem : itemBase
{
    private string _Bezeichnung;
    public string Bezeichnung
    {
        get => _Bezeichnung;
        set => SetProperty(ref _Bezeichnung, value);
    }

    private string _Text;
    public string Text
    {
        get => _Text;
        set => SetProperty(ref _Text, value);
    }

    /// <summary>
    /// Only stored here; nothing in this class reads it.
    /// </summary>
    private bool _HasApp;
    public bool HasApp
    {
        get => _HasApp;
        set => SetProperty(ref _HasApp, value);
    }

    protected override string getTitle()
    {
        return Bezeichnung;
    }

    protected override string getSubTitle()
    {
        return Text;
    }

    protected override string getImage()
    {
        return null;
    }

    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        return false;
    }
}
