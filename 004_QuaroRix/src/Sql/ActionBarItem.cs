using QuaroRix.Events;
using SQLite;
using System;
using System.Collections.Generic;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Sql;

/// <summary>
/// Action bar button built in code; also stored, with length limits on the text, icon and font
/// character columns.
/// </summary>
public class ActionBarItem : itemBase
{
    #region DataMembers

    string _Text;
    string _IconImage;
    Gem2GoFunktion _funktion;              // Obexix-Funktion, mit der die Kachel verknpft ist
    string _FontChar;
    TapGestureRecognizer _Tgr;

    /// <summary>
    /// Column length limit of 56 for the SQLite table.
    /// </summary>
    [MaxLength(56)]
    public string Text
    {
        get { return _Text; }
        set { SetProperty(ref _Text, value); }
    }

    [MaxLength(1024)]
    public string IconImage
    {
        get { return _IconImage; }
        set { SetProperty(ref _IconImage, value); }
    }

    public Gem2GoFunktion KachelFunktion
    {
        get { return _funktion; }
        set { SetProperty(ref _funktion, value); }
    }

    /// <summary>
    /// Column holds a short font-icon character string of at most 6 characters.
    /// </summary>
    [MaxLength(6)]
    public string FontChar
    {
        get { return _FontChar; }
        set { SetProperty(ref _FontChar, value); }
    }

    /// <summary>
    /// Computed from the field, so there is nothing extra to store; null and empty both mean no
    /// font icon.
    /// </summary>
    public bool HasFontAwesomeIcon
    {
        get
        {
            // Je nach API kann der String leer sein oder auch als Nullable-Wert gespeichert werden.
            // Dort hat es keine sonderlich groe Bedeutung, wenn sonst die gesamte Kachel fehlt.
            // Wir speichern den Wert nicht, da wir ihn lokal ermitteln knnen.
            return !string.IsNullOrEmpty(_FontChar);
        }
    }

    /// <summary>
    /// Null and empty both mean no image icon.
    /// </summary>
    public bool HasIconImage
    {
        get
        {
            // Je nach API kann der String leer sein oder auch als Nullable-Wert gespeichert werden.
            // Dort hat es keine sonderlich groe Bedeutung, wenn sonst die gesamte Kachel fehlt.
            // Wir speichern den Wert nicht, da wir ihn lokal ermitteln knnen.
            return !string.IsNullOrEmpty(_IconImage);
        }
    }

    public TapGestureRecognizer Tgr
    {
        get { return _Tgr; }
        set { SetProperty(ref _Tgr, value); }
    }

    public ActionType actionType { get; set; }
    public object actionData { get; set; }
    public string actionText { get; set; }
    public bool IsHighPriority { get; set; }
    public bool SkipOnActionBar { get; set; }

    public List<View> filters { get; set; }

    public string FAIcon { get; set; }
    public bool IsAktiv { get; set; }
    public FontAwesomeIconTextLabel ImgFont { get; set; }
    public TextLabel Lbl { get; set; }

    #endregion

    #region Methods

    protected override string getTitle()
    {
        return Text;
    }

    protected override string getSubTitle()
    {
        return null;
    }

    protected override string getImage()
    {
        // The image is the font character, not IconImage.
        return FontChar;
    }


    /// <summary>
    /// Accepts only tile-group JSON and copies no fields from it; all values are set in code.
    /// </summary>
    protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
    {
        if (source is Json.jsonGmdKonfig.KachelGruppeItem)
        {
            return true;
        }
        return false;
    }

    #endregion
}
