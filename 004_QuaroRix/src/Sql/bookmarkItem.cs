/*
 * Stores a bookmark built from a jsonFavoritObjekt, namely its Bezeichnung and a function type id.
 * Title, subtitle and image all return null.
 */
namespace QuaroRix.Sql;

public class bookmarkItem : itemBase
{
    private string _Bezeichnung;
    public string Bezeichnung
    {
        get => _Bezeichnung;
        set => SetProperty(ref _Bezeichnung, value);
    }
    public int _Funktiontypid;
    public int Funktiontypid
    {
        get => _Funktiontypid;
        set => SetProperty(ref _Funktiontypid, value);
    }
   
    protected override string getTitle()
    {
        return null;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return null;
    }

    /// <summary>
    /// Returns false and leaves the item untouched for any other source type. Otherwise it copies
    /// bez and maps objekttyp through getFunktionTypid.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, QuaroRix.Json.jsonDataItem source)
    {
        if (source is QuaroRix.Json.jsonFavoritObjekt)
        {
            QuaroRix.Json.jsonFavoritObjekt jfv = source as QuaroRix.Json.jsonFavoritObjekt;

            Bezeichnung = jfv.bez;
            Funktiontypid = getFunktionTypid(jfv.objekttyp);
            return true;
        }
        else
            return false;
    }
    private int getFunktionTypid(string objekttyp)
    {
        return 0;
    }
}
