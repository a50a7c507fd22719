/*
 * Represents one page of a setup flow as an item. The page kind chooses the title, and the page
 * kind and Bezeichnung are stored through the base class's SetProperty. The house-number item and
 * push settings are carried as plain properties, and loading from JSON reads nothing but still
 * reports success.
 */
using System.Collections.Generic;
using QuaroRix.Json;
using QuaroRix.BelraZo;

namespace QuaroRix.Sql;

public class intromuellItem : itemBase
{
    public enum eMuellIntroPage
    {
        Default,
        Street,
        Kalender,
        Push
    }
    private eMuellIntroPage _MuellIntroPage;
    private string _Bezeichnung;
    /// <summary>
    /// This is a plain field, so changes to it do not pass through SetProperty the way the page
    /// kind and Bezeichnung do.
    /// </summary>
    public bool HideBackButton;

    public eMuellIntroPage MuellIntroPage
    {
        get => _MuellIntroPage;
        set => SetProperty(ref _MuellIntroPage, value);
    }
    public string Bezeichnung
    {
        get => _Bezeichnung;
        set => SetProperty(ref _Bezeichnung, value);
    }
    public jsonMuellkalenderStrassenHnr HnrItem { get; set; }
    public List<TorreviaPushSwitch> PushSettings { get; set; }
    
    protected override string getTitle()
    {
        // Street, Kalender and Push all return the same setup title. Default, or any value outside
        // the enum, falls through to the shorter title below.
        switch (MuellIntroPage)
        {
            case eMuellIntroPage.Street:
                return "Müllkalender einrichten";
            case eMuellIntroPage.Kalender:
                return "Müllkalender einrichten";
            case eMuellIntroPage.Push:
                return "Müllkalender einrichten";
        }

        return "Müllkalender";
    }

    protected override string getSubTitle()
    {
        return null;
    }
    protected override string getImage()
    {
        return null;
    }
    protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
    {
        return true;
    }
}
