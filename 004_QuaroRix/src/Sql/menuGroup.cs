/*
 * Stores one tile group for the menu in SQLite and fills it from a KachelItemGruppe. loadJsonData
 * flattens the group's typoreihung entries into the TypoReihung column as "guest,agegroup,reihung"
 * triples joined by '#'. The TypoReihungList getter parses that string back into menuGroupTypo
 * objects on first read and caches them. The four subclasses add no members of their own.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using static QuaroRix.Json.jsonGmdKonfig;
using SQLite;

namespace QuaroRix.Sql;

public class menuGroup : itemBase
{
    private int _Reihung;
    private int _MenuGroupReihung;
    private string _Bez;
    private string _MenuTextColor;
    private string _TypoReihung;
    private string _FontChar;
    private List<menuGroupTypo> _TypoReihungList;


    /// <summary>
    /// Runtime flag only; SQLite.Ignore keeps it out of the table.
    /// </summary>
    [SQLite.Ignore]
    public bool isInUse { get; set; }
    public int Reihung { get => _Reihung; set => SetProperty(ref _Reihung, value); }
    /// <summary>
    /// Plain setter without SetProperty, and loadJsonData never assigns it.
    /// </summary>
    public int GruppeReihung
    {
        get => _MenuGroupReihung;
        set => _MenuGroupReihung = value;
    }


    [MaxLength(56)]
    public string Bez { get => _Bez; set => SetProperty(ref _Bez, value); }
    [MaxLength(6)]
    public string MenuTextColor
    {
        get => _MenuTextColor;
        set => SetProperty(ref _MenuTextColor, value);
    }

    public string TypoReihung
    {
        get => _TypoReihung;
        set => SetProperty(ref _TypoReihung, value);
    }

    [Ignore]
    public string FontChar { get => _FontChar; set => SetProperty(ref _FontChar, value); }

    [Ignore]
    public int TmpReihung { get; set; }

    /// <summary>
    /// Built once and cached, so later changes to TypoReihung are not reflected. A null or empty
    /// string gives an empty list. Example: "3,1,5#4,2" gives (3,1,5) and (4,2,0), because missing
    /// or unparsable parts stay 0, and it leaves TmpReihung at 5.
    /// </summary>
    [Ignore]
    public List<menuGroupTypo> TypoReihungList
    {
        get
        {
            if(_TypoReihungList == null)
            {
                if(this.TypoReihung != null && !string.IsNullOrEmpty(this.TypoReihung))
                {
                    _TypoReihungList = new List<menuGroupTypo>();

                    foreach (var typo in this.TypoReihung.Split('#'))
                    {
                        string[] typeos = typo.Split(',');

                        int guestOnr = 0;
                        int agegroupOnr = 0;
                        int reihung = 0;
                        menuGroupTypo typoReihungitem = new menuGroupTypo();

                        if (typeos.Length >= 1)
                        {
                            if (int.TryParse(typeos[0], out guestOnr))
                            {
                                typoReihungitem.GuestTypoOnr = guestOnr;
                            }
                        }

                        if (typeos.Length >= 2)
                        {
                            if (int.TryParse(typeos[1], out agegroupOnr))
                            {
                                typoReihungitem.AgeGroupTypoOnr = agegroupOnr;
                            }
                        }
                        if (typeos.Length >= 3)
                        {
                            if (int.TryParse(typeos[2], out reihung))
                            {
                                typoReihungitem.Reihung = reihung;
                                // TmpReihung ends up holding the reihung of the last entry whose
                                // third part parsed.
                                this.TmpReihung = reihung;
                            }
                        }

                        _TypoReihungList.Add(typoReihungitem);
                    }
                }
                else
                {
                    _TypoReihungList = new List<menuGroupTypo>();
                }
            }



            return _TypoReihungList;
        }

    }

    protected override string getTitle()
    {
        return this.Bez;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        return this.FontChar;
    }

    /// <summary>
    /// Returns false, changing nothing, for any source that is not a KachelItemGruppe.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        if (source is KachelItemGruppe)
        {
            var gsItem = source as KachelItemGruppe;

            this.Reihung = gsItem.reihung;
            this.Bez = gsItem.bez;
            this.MenuTextColor = getColorStringNormalized(gsItem.menuTextColor);
            this.FontChar = gsItem.fontChar;

            {
                // A null typoreihung leaves TypoReihung as it was.
                if (gsItem.typoreihung != null)
                {
                    foreach (TypoReihungItem item in gsItem.typoreihung)
                    {
                        // Entries (3,1,5) and (4,2,7) build "3,1,5#4,2,7#"; a null TypoReihung
                        // concatenates as empty, so the first pass needs no special case.
                        this.TypoReihung = this.TypoReihung + item.guesttypoonr.ToString() + "," + item.agegrouptypoonr.ToString() + "," + item.reihung.ToString() + "#";
                    }

                    // An empty typoreihung list can leave TypoReihung null, and this check avoids
                    // calling TrimEnd on null; otherwise the trailing '#' is dropped to give
                    // "3,1,5#4,2,7".
                    if (!string.IsNullOrEmpty(this.TypoReihung))
                    {
                        this.TypoReihung = this.TypoReihung.TrimEnd('#');
                    }
                }
            }

            return true;
        }
        return false;
    }

}

/// <summary>
/// Adds nothing to menuGroup; as a separate class it gets its own sqlite-net table under its class
/// name.
/// </summary>
public class menuGroupTalberex : menuGroup
{
}

public class menuGroupGemeindekarte : menuGroup
{
}

public class menuGroupBonus : menuGroup
{
}

public class menuGroupGemCard : menuGroup
{
}
