/*
 * Describes one file entry loaded from a jsonDateiListItem: display name, date and size strings,
 * extension, file reference and file name. It can also carry the item that sent it, a target
 * function and a Foto used as the image, none of which the loader sets.
 */
using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql;

public class dateiItem : itemBase
{
    private string _bez;
    public string bez
    {
        get => _bez;
        set => SetProperty(ref _bez, value);
    }

    private string _datum;
    public string datum
    {
        get => _datum;
        set => SetProperty(ref _datum, value);
    }

    private string _fileextenstion;
    public string fileextenstion
    {
        get => _fileextenstion;
        set => SetProperty(ref _fileextenstion, value);
    }

    private string _datei;
    public string datei
    {
        get => _datei;
        set => SetProperty(ref _datei, value);
    }

    private string _dateibez;
    public string dateibez
    {
        get => _dateibez;
        set => SetProperty(ref _dateibez, value);
    }
    
    private string _dateisize;
    public string dateisize
    {
        get => _dateisize;
        set => SetProperty(ref _dateisize, value);
    }

    private itemBase _senderItem;
    public itemBase senderItem
    {
        get => _senderItem;
        set => SetProperty(ref _senderItem, value);
    }

    /// <summary>
    /// A plain auto-property without SetProperty; it stays none until a caller assigns a target.
    /// </summary>
    public Gem2GoHttpConnection.Gem2GoFunktion senderTargetFunktion { get; set; } = Gem2GoHttpConnection.Gem2GoFunktion.none;

    private string _Foto;
    public string Foto
    {
        get => _Foto;
        set => SetProperty(ref _Foto, value);
    }

    protected override string getTitle()
    {
        return bez;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return Foto;
    }

    /// <summary>
    /// Copies the six text fields and returns true when the source is a jsonDateiListItem; any
    /// other source returns false. senderItem, senderTargetFunktion and Foto keep their current
    /// values either way.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        if (source is QuaroRix.Json.jsonDateiListItem)
        {
            QuaroRix.Json.jsonDateiListItem jfg = source as QuaroRix.Json.jsonDateiListItem;
            bez = jfg.bez;
            datum = jfg.datum;
            fileextenstion = jfg.fileextenstion;
            datei = jfg.datei;
            dateibez = jfg.dateibez;
            dateisize = jfg.dateisize;
            return true;

        }
        else
            return false;
    }
}
