/*
 * Holds one guest-type, age-group and ordering triple. menuGroup.TypoReihungList creates these
 * from its stored string, while loadJsonData fills one from a TypoReihungItem. Title, subtitle and
 * image are all null.
 */
using QuaroRix.Json;
using static QuaroRix.Json.jsonGmdKonfig;
using SQLite;

namespace QuaroRix.Sql;

public class menuGroupTypo : itemBase
{
    private int _GuestTypoOnr;
    public int GuestTypoOnr { get => _GuestTypoOnr; set => SetProperty(ref _GuestTypoOnr, value); }

    private int _AgeGroupTypoOnr;
    public int AgeGroupTypoOnr { get => _AgeGroupTypoOnr; set => SetProperty(ref _AgeGroupTypoOnr, value); }

    private int _Reihung;
    public int Reihung { get => _Reihung; set => SetProperty(ref _Reihung, value); }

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
    /// Copies the three integers straight across; any other source type, or null, returns false and
    /// leaves the current values.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        if (source is TypoReihungItem)
        {
            var gsItem = source as TypoReihungItem;

            this.GuestTypoOnr = gsItem.guesttypoonr;
            this.AgeGroupTypoOnr = gsItem.agegrouptypoonr;
            this.Reihung = gsItem.reihung;

            return true;
        }
        return false;
    }
}
