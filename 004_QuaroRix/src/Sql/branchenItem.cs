/*
 * Maps one jsonBranchenListItem onto change-notifying properties: the name, a string branch id, a
 * numeric Id and the IMenu value. Only Bezeichnung feeds the base title; subtitle and image are
 * null.
 */
using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql;

public class branchenItem : itemBase
{
    private string _Bezeichnung;
    public string Bezeichnung
    {
        get => _Bezeichnung;
        set => SetProperty(ref _Bezeichnung, value);
    }

    private string _BranchenId;
    public string BranchenId
    {
        get => _BranchenId;
        set => SetProperty(ref _BranchenId, value);
    }

    private string _IMenu;
    public string IMenu
    {
        get => _IMenu;
        set => SetProperty(ref _IMenu, value);
    }

    /// <summary>
    /// This numeric id is kept separately from the string BranchenId, although both come from the
    /// same record.
    /// </summary>
    private int _Id;
    public int Id
    {
        get => _Id;
        set => SetProperty(ref _Id, value);
    }

    protected override string getTitle()
    {
        return Bezeichnung;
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
    /// Copies all four fields and reports true when the source is a jsonBranchenListItem. For any
    /// other type it returns false without changing state.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        if (source is QuaroRix.Json.jsonBranchenListItem)
        {
            QuaroRix.Json.jsonBranchenListItem jbrl = source as QuaroRix.Json.jsonBranchenListItem;
            Bezeichnung = jbrl.bez;
            BranchenId = jbrl.branchenid;
            Id = jbrl.id;
            IMenu = jbrl.imenu;
            return true;
        }
        else
            return false;
    }
}
