/*
 * Holds the app's colours in one bindable singleton and switches them between a dark and a light
 * palette. Most colours are a private field, seeded from LayoutSettings or a hex literal, behind a
 * property whose setter goes through SetProperty. A few getters instead pick a field by the
 * current Tools.eWorlds value. Views bind to Instance by property name through GetBinding, and
 * three lazily built logo images recolour their SVG according to eThemeMode. ChangeMode sets
 * eThemeMode and the palette, may raise the status-bar callback, and then refreshes whichever
 * logos already exist.
 */
namespace QuaroRix;

using Colors = Microsoft.Maui.Graphics.Colors;
using Converters;
using Data;
using FFImageLoading.Maui;
using Microsoft.Maui.Graphics;
using BelraZo;
using Settings = LayoutSettings;

/// <summary>
/// The field initializers below call Settings.getLayoutColor once, when Instance is built. Each
/// colour therefore keeps whatever LayoutSettings returned at that moment until a setter or
/// ChangeMode replaces it.
/// </summary>
public class ThemeColor : BindableBase
{
    /// <summary>
    /// The constructor is private, so this is the only instance, and GetBinding uses it as the
    /// binding source. It is created when the type is first used, and that is also when every field
    /// initializer below runs.
    /// </summary>
    public static ThemeColor Instance { get; } = new ThemeColor();

    /// <summary>
    /// ChangeMode writes this from its parameter of the same name, which defaults to true. Nothing
    /// else in this class writes or reads it.
    /// </summary>
    public static bool statusBarDefaultColors = true;

    /// <summary>
    /// ChangeMode tests only for Dark. Default, Light and Auto all take the light branch, and that
    /// branch stores Light in eThemeMode.
    /// </summary>
    public enum ThemeMode
    {
        Default,
        Light,
        Dark,
        Auto
    }

    /// <summary>
    /// This is a plain field, so changing it raises no notification. Until ChangeMode runs it holds
    /// Default, the enum's first member, so the logo getters use GetLogoColor rather than white.
    /// </summary>
    public ThemeMode eThemeMode;

    /// <summary>
    /// Being private, this constructor stops any second palette from being created next to
    /// Instance.
    /// </summary>
    private ThemeColor() { }

    /// <summary>
    /// These getter-only colours build a new Color from a fixed literal on each read and have no
    /// setter, so ChangeMode cannot alter them. GemInfoColor starts with the same literal as
    /// _colorRed, but setting ColorRed does not change it.
    /// </summary>
    public Color GemInfoColor { get { return Color.FromHex("e00033"); } }

    /// <summary>
    /// This has the same literal as the Bonuswelt main, action and action-bar fields. Unlike those
    /// fields, ChangeMode never replaces it, so ColorWeltMainColor returns it unchanged in both
    /// modes.
    /// </summary>
    public Color BonusweltColor { get { return Color.FromHex("4d0099"); } }

    public Color VereinsColor { get { return Color.FromHex("007aa3"); } }

    /// <summary>
    /// This reads LayoutSettings on every access instead of caching the value, so it follows
    /// whatever that setting returns at call time.
    /// </summary>
    public Color TalberexWeltColor { get { return Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor); } }

    public Color TelteviaWeltColor { get { return Color.FromHex("004899"); } }

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    Color _colorWhite = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    public Color ColorWhite
    {
        get => _colorWhite;

        // Each colour setter goes through BindableBase.SetProperty and passes the backing field by
        // ref. A binding to the property follows assignments made here and in ChangeMode.
        set => SetProperty(ref _colorWhite, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorBlack"/>
    Color _colorBlack = Settings.getLayoutColor(Settings.LayoutColor.ColorBlack);

    /// <inheritdoc cref="LayoutSettings.ColorBlack"/>
    public Color ColorBlack
    {
        get => _colorBlack;

        set => SetProperty(ref _colorBlack, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorBackgroundEven"/>
    Color _colorBackgroundEven = Color.FromHex("f6f6f6");

    /// <inheritdoc cref="LayoutSettings.ColorBackgroundEven"/>
    public Color ColorBackgroundEven
    {
        get => _colorBackgroundEven;

        set => SetProperty(ref _colorBackgroundEven, value);
    }

    /// <summary>
    /// ChangeMode does not touch this background colour, so it keeps its initial literal in dark
    /// mode as well.
    /// </summary>
    Color _colorBackgroundWeahter = Color.FromHex("f1f1f1");

    public Color ColorBackgroundWeahter
    {
        get => _colorBackgroundWeahter;

        set => SetProperty(ref _colorBackgroundWeahter, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorBackgroundOdd"/>
    Color _colorBackgroundOdd = Color.FromHex("ededed");

    /// <inheritdoc cref="LayoutSettings.ColorBackgroundOdd"/>
    public Color ColorBackgroundOdd
    {
        get => _colorBackgroundOdd;


        set => SetProperty(ref _colorBackgroundOdd, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorSubTitle"/>
    Color _colorSubTitle = Settings.getLayoutColor(Settings.LayoutColor.ColorSubTitle);

    /// <inheritdoc cref="LayoutSettings.ColorSubTitle"/>
    public Color ColorSubTitle
    {
        get => _colorSubTitle;

        set => SetProperty(ref _colorSubTitle, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    Color _white = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    public Color White
    {
        // White and ColorWhite start from the same layout colour but use separate fields.
        // ChangeMode swaps only ColorWhite, so bindings to White keep the initial value in dark
        // mode.
        get => _white;

        set => SetProperty(ref _white, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorBlack"/>
    Color _black = Settings.getLayoutColor(Settings.LayoutColor.ColorBlack);

    /// <inheritdoc cref="LayoutSettings.ColorBlack"/>
    public Color Black
    {
        // As with White, ChangeMode never writes _black, while ColorBlack is swapped in dark mode.
        get => _black;

        set => SetProperty(ref _black, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorNavBarInaktiv"/>
    Color _colorNavBarInaktiv = Settings.getLayoutColor(Settings.LayoutColor.ColorNavBarInaktiv);


    /// <inheritdoc cref="LayoutSettings.ColorNavBarInaktiv"/>
    public Color ColorNavBarInaktiv
    {
        // ChangeMode leaves this unchanged. The same layout key also seeds
        // _colorHighlightFilterInaktiv, and the light branch restores that field from this key.
        get => _colorNavBarInaktiv;

        set => SetProperty(ref _colorNavBarInaktiv, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorAction"/>
    Color _colorAction = Settings.getLayoutColor(Settings.LayoutColor.ColorAction);

    /// <inheritdoc cref="LayoutSettings.ColorAction"/>
    public Color ColorAction
    {
        // The getter depends on the current world, but the setter always writes _colorAction. In
        // Bonuswelt and Talberex, a value set here is stored and announced, but it is not returned
        // until the world changes. Because the getter reads the world on each access, a binding
        // only picks up a world change when some change notification for this property is raised.
        get => Tools.eWorlds switch
        {
            Tools.Worlds.Bonuswelt => _colorBonusWeltMainActionColor,
            Tools.Worlds.Talberex => _colorTalberexWeltMainActionColor,
            _ => _colorAction,
        };

        set => SetProperty(ref _colorAction, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorHighlightFilterAction"/>
    Color _colorHighlightFilterAction = Settings.getLayoutColor(Settings.LayoutColor.ColorAction);

    /// <inheritdoc cref="LayoutSettings.ColorHighlightFilterAction"/>
    public Color ColorHighlightFilterAction
    {
        // This is seeded from the ColorAction layout key rather than a key of its own. The light
        // branch of ChangeMode resets it from the same key.
        get => _colorHighlightFilterAction;

        set => SetProperty(ref _colorHighlightFilterAction, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorHighlightFilterInaktiv"/>
    Color _colorHighlightFilterInaktiv = Settings.getLayoutColor(Settings.LayoutColor.ColorNavBarInaktiv);

    /// <inheritdoc cref="LayoutSettings.ColorHighlightFilterInaktiv"/>
    public Color ColorHighlightFilterInaktiv
    {
        get => _colorHighlightFilterInaktiv;

        set => SetProperty(ref _colorHighlightFilterInaktiv, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorDeactivated"/>
    Color _colorDeactivated = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailText);

    /// <inheritdoc cref="LayoutSettings.ColorDeactivated"/>
    public Color ColorDeactivated
    {
        // This starts from the ColorDetailText layout key, so it equals ColorDetailText until
        // ChangeMode's dark branch sets the two to different literals.
        get => _colorDeactivated;

        set => SetProperty(ref _colorDeactivated, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorDetailText"/>
    Color _colorDetailText = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailText);

    /// <inheritdoc cref="LayoutSettings.ColorDetailText"/>
    public Color ColorDetailText
    {
        get => _colorDetailText;

        set => SetProperty(ref _colorDetailText, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorDetailTextHeader"/>
    Color _colorDetailTextHeader = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailTextHeader);

    /// <inheritdoc cref="LayoutSettings.ColorDetailTextHeader"/>
    public Color ColorDetailTextHeader
    {
        get => _colorDetailTextHeader;

        set => SetProperty(ref _colorDetailTextHeader, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorMainMenuHeader"/>
    Color _colorMainMenuHeader = Settings.getLayoutColor(Settings.LayoutColor.ColorMainMenuHeader);

    /// <inheritdoc cref="LayoutSettings.ColorMainMenuHeader"/>
    public Color ColorMainMenuHeader
    {
        get => _colorMainMenuHeader;

        set => SetProperty(ref _colorMainMenuHeader, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    Color _colorTextAction = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    public Color ColorTextAction
    {
        // The light branch resets this to the ColorWhite layout key, and the dark branch gives it
        // a grey literal instead.
        get => _colorTextAction;

        set => SetProperty(ref _colorTextAction, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorAction"/>
    Color _colorActionBar = Settings.getLayoutColor(Settings.LayoutColor.ColorAction);

    /// <inheritdoc cref="LayoutSettings.ColorAction"/>
    public Color ColorActionBar
    {
        // The light branch sets this outside the changeOnlyGemeindeColors check, but the dark
        // branch sets it only in the full block. A dark switch limited to Gemeinde colours
        // therefore keeps the previous action-bar colour.
        get => _colorActionBar;

        set => SetProperty(ref _colorActionBar, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    Color _colorActionBarText = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    public Color ColorActionBarText
    {
        // Works like ColorAction: the world picks between the Bonuswelt field, the Talberex field
        // and _colorActionBarText. The setter always writes only _colorActionBarText.
        get => Tools.eWorlds switch
        {
            Tools.Worlds.Bonuswelt => _colorBonusWeltActionBarTextColor,
            Tools.Worlds.Talberex => _colorTalberexWeltActionBarTextColor,
            _ => _colorActionBarText,
        };

        set => SetProperty(ref _colorActionBarText, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorDetailBackgroundTitle"/>
    Color _colorDetailBackgroundTitle = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailBackgroundTitle);

    /// <inheritdoc cref="LayoutSettings.ColorDetailBackgroundTitle"/>
    public Color ColorDetailBackgroundTitle
    {
        // ChangeMode never writes this, so it keeps its initial layout value in both modes.
        get => _colorDetailBackgroundTitle;

        set => SetProperty(ref _colorDetailBackgroundTitle, value);
    }

    Color _colorRed = Color.FromHex("e00033");

    public Color ColorRed
    {
        // ChangeMode leaves ColorRed and ColorGreen at their initial literals in both modes.
        get => _colorRed;

        set => SetProperty(ref _colorRed, value);
    }

    Color _colorGreen = Color.FromHex("32873C");

    public Color ColorGreen
    {
        // This starts with the same literal that ChangeMode gives ColorBonusWeltCouponAktiv, but
        // the two fields are independent.
        get => _colorGreen;

        set => SetProperty(ref _colorGreen, value);
    }

    Color _colorBonusWeltMainColor = Color.FromHex("4d0099");

    public Color ColorBonusWeltMainColor
    {
        // ChangeMode does not update this field, and ColorWeltMainColor reads BonusweltColor
        // rather than this field.
        get => _colorBonusWeltMainColor;

        set => SetProperty(ref _colorBonusWeltMainColor, value);
    }

    Color _colorBonusWeltMainActionColor = Color.FromHex("4d0099");

    public Color ColorBonusWeltMainActionColor
    {
        // ColorAction returns this field while Tools.eWorlds is Bonuswelt. The dark block sets it
        // to the ColorWhite layout colour, and the light block restores its initial literal.
        get => _colorBonusWeltMainActionColor;

        set => SetProperty(ref _colorBonusWeltMainActionColor, value);
    }

    Color _colorBonusWeltMainDetailTextColor = Color.FromHex("CB0037");

    public Color ColorBonusWeltMainDetailTextColor
    {
        get => _colorBonusWeltMainDetailTextColor;

        set => SetProperty(ref _colorBonusWeltMainDetailTextColor, value);
    }

    Color _colorBonusWeltActionBarColor = Color.FromHex("4d0099");

    public Color ColorBonusWeltActionBarColor
    {
        // ChangeMode gives this the same value as ColorActionBar in the full dark block. No getter
        // in this class selects it by world.
        get => _colorBonusWeltActionBarColor;

        set => SetProperty(ref _colorBonusWeltActionBarColor, value);
    }

    Color _colorBonusWeltActionBarTextColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);

    public Color ColorBonusWeltActionBarTextColor
    {
        // ColorActionBarText returns this field while the world is Bonuswelt. Both ChangeMode
        // branches set it to the ColorWhite layout colour.
        get => _colorBonusWeltActionBarTextColor;

        set => SetProperty(ref _colorBonusWeltActionBarTextColor, value);
    }

    Color _colorBonusWeltCouponEinloesbar = Color.FromHex("4d0099");

    public Color ColorBonusWeltCouponEinloesbar
    {
        // Both ChangeMode branches write the same literals to the four coupon colours that they
        // start with. A mode switch therefore only puts back values that were changed through the
        // setters.
        get => _colorBonusWeltCouponEinloesbar;

        set => SetProperty(ref _colorBonusWeltCouponEinloesbar, value);
    }

    Color _colorBonusWeltCouponInaktiv = Color.FromHex("4d0099");

    public Color ColorBonusWeltCouponInaktiv
    {
        get => _colorBonusWeltCouponInaktiv;

        set => SetProperty(ref _colorBonusWeltCouponInaktiv, value);
    }

    Color _colorBonusWeltCouponAktiv = Color.FromHex("32873C");

    public Color ColorBonusWeltCouponAktiv
    {
        get => _colorBonusWeltCouponAktiv;

        set => SetProperty(ref _colorBonusWeltCouponAktiv, value);
    }

    Color _colorBonusWeltCouponEingeloest = Color.FromHex("666666");

    public Color ColorBonusWeltCouponEingeloest
    {
        get => _colorBonusWeltCouponEingeloest;

        set => SetProperty(ref _colorBonusWeltCouponEingeloest, value);
    }

    Color _colorHeaderTitle = Color.FromHex("0A0A0A");

    public Color ColorHeaderTitle
    {
        // The dark block sets this to a light literal, and the light block puts back its initial
        // literal.
        get => _colorHeaderTitle;

        set => SetProperty(ref _colorHeaderTitle, value);
    }

    Color _colorBackgroundOddBonus = Color.FromHex("FFFFFF");

    public Color ColorBackgroundOddBonus
    {
        // This is swapped by ChangeMode between two literals in the full block only.
        get => _colorBackgroundOddBonus;

        set => SetProperty(ref _colorBackgroundOddBonus, value);
    }

    /// <summary>
    /// This picks a colour by world on each read and raises no notification of its own. Bound views
    /// therefore see a world change only if something else refreshes the binding. Any world other
    /// than Bonuswelt and Talberex falls back to GemInfoColor.
    /// </summary>
    public Color ColorWeltMainColor => Tools.eWorlds switch
    {
        Tools.Worlds.Bonuswelt => BonusweltColor,
        Tools.Worlds.Talberex => TalberexWeltColor,
        _ => GemInfoColor,
    };

    /// <summary>
    /// Returned by ColorAction in the Talberex world.
    /// </summary>
    Color _colorTalberexWeltMainActionColor = Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor);

    /// <summary>
    /// ColorAction returns this field in the Talberex world. The dark block sets it to the
    /// ColorWhite layout colour, and the light block restores TalberexWeltColor.
    /// </summary>
    public Color ColorTalberexWeltMainActionColor
    {
        get => _colorTalberexWeltMainActionColor;

        set => SetProperty(ref _colorTalberexWeltMainActionColor, value);
    }

    Color _colorTalberexWeltMainDetailTextColor = Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor);

    /// <summary>
    /// ChangeMode switches this between a light literal in dark mode and TalberexWeltColor in light
    /// mode.
    /// </summary>
    public Color ColorTalberexWeltMainDetailTextColor
    {
        get => _colorTalberexWeltMainDetailTextColor;

        set => SetProperty(ref _colorTalberexWeltMainDetailTextColor, value);
    }

    Color _colorTalberexWeltActionBarColor = Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor);

    /// <summary>
    /// This mirrors ColorBonusWeltActionBarColor. In dark mode it gets the same literal as
    /// ColorActionBar, and in light mode it returns to TalberexWeltColor.
    /// </summary>
    public Color ColorTalberexWeltActionBarColor
    {
        get => _colorTalberexWeltActionBarColor;

        set => SetProperty(ref _colorTalberexWeltActionBarColor, value);
    }

    /// <summary>
    /// Returned by ColorActionBarText in the Talberex world.
    /// </summary>
    Color _colorTalberexWeltActionBarTextColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);

    public Color ColorTalberexWeltActionBarTextColor
    {
        get => _colorTalberexWeltActionBarTextColor;

        set => SetProperty(ref _colorTalberexWeltActionBarTextColor, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorPrimary"/>
    Color _colorPrimary = Color.FromHex("CB0037");

    /// <inheritdoc cref="LayoutSettings.ColorPrimary"/>
    public Color ColorPrimary
    {
        // ChangeMode gives ColorPrimary and ColorSecondary the same Tools value in each mode, so
        // after any ChangeMode call the two are equal.
        get => _colorPrimary;

        set => SetProperty(ref _colorPrimary, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorPrimary300"/>
    Color _colorPrimary300 = Settings.getLayoutColor(Settings.LayoutColor.Primary300);

    /// <inheritdoc cref="LayoutSettings.ColorPrimary300"/>
    public Color ColorPrimary300
    {
        // This changes only in the full block: it gets a dark literal in dark mode and the
        // Primary300 layout colour in light mode.
        get => _colorPrimary300;

        set => SetProperty(ref _colorPrimary300, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorPrimary500"/>
    Color _colorPrimary500 = Settings.getLayoutColor(Settings.LayoutColor.Primary500);

    /// <inheritdoc cref="LayoutSettings.ColorPrimary500"/>
    public Color ColorPrimary500
    {
        // ChangeMode never writes ColorPrimary500, ColorPrimary700 or ColorPrimary900, so they
        // keep their initial values in dark mode.
        get => _colorPrimary500;

        set => SetProperty(ref _colorPrimary500, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorPrimary700"/>
    Color _colorPrimary700 = Color.FromHex("e4e4e4");

    /// <inheritdoc cref="LayoutSettings.ColorPrimary700"/>
    public Color ColorPrimary700
    {
        get => _colorPrimary700;

        set => SetProperty(ref _colorPrimary700, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorPrimary900"/>
    Color _colorPrimary900 = Color.FromHex("919191");

    /// <inheritdoc cref="LayoutSettings.ColorPrimary900"/>
    public Color ColorPrimary900
    {
        get => _colorPrimary900;

        set => SetProperty(ref _colorPrimary900, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorSecondary"/>
    Color _colorSecondary = Color.FromHex("CB0037");

    /// <inheritdoc cref="LayoutSettings.ColorSecondary"/>
    public Color ColorSecondary
    {
        get => _colorSecondary;

        set => SetProperty(ref _colorSecondary, value);
    }

    /// <inheritdoc cref="LayoutSettings.Colorbottombar"/>
    Color _colorbottombarText = Color.FromHex("3C3C3C");

    /// <inheritdoc cref="LayoutSettings.Colorbottombar"/>
    public Color ColorBottombarText
    {
        // ChangeMode swaps this between two literals in the full block.
        get => _colorbottombarText;

        set => SetProperty(ref _colorbottombarText, value);
    }

    /// <inheritdoc cref="LayoutSettings.Colorbottombar"/>
    Color _colorGrays200 = Color.FromHex("F3F3F3");
    /// <inheritdoc cref="LayoutSettings.Colorbottombar"/>
    public Color ColorGrays200
    {
        get => _colorGrays200;

        set => SetProperty(ref _colorGrays200, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorGrays100"/>
    Color _colorGrays100 = Color.FromHex("FBFBFB");

    /// <inheritdoc cref="LayoutSettings.ColorGrays100"/>
    public Color ColorGrays100
    {
        // ChangeMode does not touch ColorGrays100, unlike the other grays.
        get => _colorGrays100;

        set => SetProperty(ref _colorGrays100, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorListHeader"/>
    Color _colorListHeader = Settings.getLayoutColor(Settings.LayoutColor.ColorListHeader);

    /// <inheritdoc cref="LayoutSettings.ColorListHeader"/>
    public Color ColorListHeader
    {
        // The dark block gives the list colours fixed literals, and the light block reloads them
        // from their layout keys.
        get => _colorListHeader;

        set => SetProperty(ref _colorListHeader, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorListBody"/>
    Color _colorListBody = Settings.getLayoutColor(Settings.LayoutColor.ColorListBody);

    /// <inheritdoc cref="LayoutSettings.ColorListBody"/>
    public Color ColorListBody
    {
        get => _colorListBody;

        set => SetProperty(ref _colorListBody, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorGrays400"/>
    Color _colorGrays400 = Color.FromHex("CACACA");

    /// <inheritdoc cref="LayoutSettings.ColorGrays400"/>
    public Color ColorGrays400
    {
        // ColorGrays400 gets the same literal in both ChangeMode branches.
        get => _colorGrays400;

        set => SetProperty(ref _colorGrays400, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorGrays500"/>
    Color _colorGrays500 = Color.FromHex("757575");

    /// <inheritdoc cref="LayoutSettings.ColorGrays500"/>
    public Color ColorGrays500
    {
        get => _colorGrays500;

        set => SetProperty(ref _colorGrays500, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorGrays600"/>
    Color _colorGrays600 = Color.FromHex("464646");

    /// <inheritdoc cref="LayoutSettings.ColorGrays600"/>
    public Color ColorGrays600
    {
        get => _colorGrays600;

        set => SetProperty(ref _colorGrays600, value);
    }

    Color _colorGrays700 = Color.FromHex("0A0A0A");

    public Color ColorGrays700
    {
        // ColorGrays700 and ColorHeadingsDark start with the same literal and receive identical
        // values in both branches.
        get => _colorGrays700;

        set => SetProperty(ref _colorGrays700, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorBodyDark"/>
    Color _colorBodyDark = Color.FromHex("3C3C3C");

    /// <inheritdoc cref="LayoutSettings.ColorBodyDark"/>
    public Color ColorBodyDark
    {
        get => _colorBodyDark;

        set => SetProperty(ref _colorBodyDark, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorError"/>
    Color _colorError = Color.FromHex("EE2E31");

    /// <inheritdoc cref="LayoutSettings.ColorError"/>
    public Color ColorError
    {
        get => _colorError;

        set => SetProperty(ref _colorError, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorSuccess"/>
    Color _colorSuccess = Color.FromHex("229033");

    /// <inheritdoc cref="LayoutSettings.ColorSuccess"/>
    public Color ColorSuccess
    {
        get => _colorSuccess;

        set => SetProperty(ref _colorSuccess, value);
    }

    Color _colorHeadingsDark = Color.FromHex("0A0A0A");

    public Color ColorHeadingsDark
    {
        get => _colorHeadingsDark;

        set => SetProperty(ref _colorHeadingsDark, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorPlaceholder"/>
    Color _colorPlaceholder = Color.FromHex("6E6E6E");

    /// <inheritdoc cref="LayoutSettings.ColorPlaceholder"/>
    public Color ColorPlaceholder
    {
        // The initial literal differs from the one both ChangeMode branches assign. Any call to
        // ChangeMode with the full block therefore changes this colour, even when switching to
        // light.
        get => _colorPlaceholder;

        set => SetProperty(ref _colorPlaceholder, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorHeadingsLight"/>
    Color _colorHeadingsLight = Color.FromHex("F9F9F9");

    /// <inheritdoc cref="LayoutSettings.ColorHeadingsLight"/>
    public Color ColorHeadingsLight
    {
        get => _colorHeadingsLight;

        set => SetProperty(ref _colorHeadingsLight, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorOutlineStroke"/>
    Color _colorOutlineStroke = Color.FromHex("CACACA");

    /// <inheritdoc cref="LayoutSettings.ColorOutlineStroke"/>
    public Color ColorOutlineStroke
    {
        get => _colorOutlineStroke;

        set => SetProperty(ref _colorOutlineStroke, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    Color _colorNavigationBar = Color.FromHex("fafafa");

    /// <inheritdoc cref="LayoutSettings.ColorWhite"/>
    public Color ColorNavigationBar
    {
        // The dark block sets this to a near-black literal, and the light block resets it to the
        // light literal.
        get => _colorNavigationBar;

        set => SetProperty(ref _colorNavigationBar, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorBody1Dark"/>
    Color _colorBody1Dark = Color.FromHex("464646");

    /// <inheritdoc cref="LayoutSettings.ColorBody1Dark"/>
    public Color ColorBody1Dark
    {
        get => _colorBody1Dark;

        set => SetProperty(ref _colorBody1Dark, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorInfo"/>
    Color _colorInfo = Color.FromHex("2E6FEE");

    /// <inheritdoc cref="LayoutSettings.ColorInfo"/>
    public Color ColorInfo
    {
        get => _colorInfo;

        set => SetProperty(ref _colorInfo, value);
    }

    /// <inheritdoc cref="LayoutSettings.ColorWarning"/>
    Color _colorWarning = Color.FromHex("FE9D0C");

    /// <inheritdoc cref="LayoutSettings.ColorWarning"/>
    public Color ColorWarning
    {
        get => _colorWarning;

        set => SetProperty(ref _colorWarning, value);
    }

    Color _colorVMMaybe = Color.FromHex("#E07000");

    public Color ColorVMMaybe
    {
        // This literal and the Talberex ones below carry a leading "#", and Color.FromHex accepts
        // the value with or without it. ChangeMode leaves these colours unchanged.
        get => _colorVMMaybe;

        set => SetProperty(ref _colorVMMaybe, value);
    }

    Color _TalberexLightBlue = Color.FromHex("#0076D1");

    public Color TalberexLightBlue
    {
        // TalberexLightBlue and TalberexLightBlueBorder start from the same literal but are
        // separate fields, so setting one does not move the other.
        get => _TalberexLightBlue;

        set => SetProperty(ref _TalberexLightBlue, value);
    }

    /// <summary>
    /// These two Talberex colours use named framework colours rather than hex strings, and
    /// ChangeMode never changes them.
    /// </summary>
    Color _TalberexLightStateGray = Colors.LightSlateGray;

    public Color TalberexLightStateGray
    {
        get => _TalberexLightStateGray;

        set => SetProperty(ref _TalberexLightStateGray, value);
    }

    Color _TalberexLightBlueBorder = Color.FromHex("#0076D1");

    public Color TalberexLightBlueBorder
    {
        get => _TalberexLightBlueBorder;

        set => SetProperty(ref _TalberexLightBlueBorder, value);
    }

    Color _TalberexCancellation = Colors.Crimson;

    public Color TalberexCancellation
    {
        // This starts from a named framework colour, and ChangeMode does not touch it.
        get => _TalberexCancellation;

        set => SetProperty(ref _TalberexCancellation, value);
    }

    /// <summary>
    /// The type argument only narrows T to ThemeColor and does not affect the result. Every binding
    /// uses Instance as its source and resolves the path by name at runtime. For example,
    /// GetBinding("ColorWhite") follows Instance.ColorWhite.
    /// </summary>
    public Microsoft.Maui.Controls.Binding GetBinding<T>(string item) where T : ThemeColor
    {
        return new Microsoft.Maui.Controls.Binding { Path = item, Source = Instance };
    }

    /// <summary>
    /// This is a shorthand for the generic form with T fixed to ThemeColor.
    /// </summary>
    public Microsoft.Maui.Controls.Binding GetBinding(string item) => GetBinding<ThemeColor>(item);

    /// <summary>
    /// This stays null until LogoStart is first read, and reads or writes of the LogoStart property
    /// set it back to null.
    /// </summary>
    CachedImage? _logoStart;

    /// <summary>
    /// The image is created once and then reused. Its SVG source is rebuilt on every read, so the
    /// recolouring follows eThemeMode at the moment of access.
    /// </summary>
    public CachedImage LogoStart
    {
        get
        {
            if (_logoStart == null)
            {
                // The converter is used only to compute sizes. For example, a top-bar height of 57
                // gives 57 / 2 = 28.5, and the int cast truncates this to 28 for both width and
                // height, so the logo is square.
                ImageSourceValueConverter tmpValueConverter = new() { PreferedWidth = (int)(Settings.getLayoutHeight(Settings.LayoutHeight.TopBar) / 2), PreferedHeight = (int)(Settings.getLayoutHeight(Settings.LayoutHeight.TopBar) / 2), UseCentering = false, UsePredefined = false };

                _logoStart = new CachedImage { HeightRequest = tmpValueConverter.PreferedHeight, WidthRequest = tmpValueConverter.PreferedWidth, HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Start, VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center };
            }

            // In dark mode the SVG key "#000000" is replaced with white. Otherwise it takes
            // GetLogoColor, which depends on App.ApplicationRunAs.
            Dictionary<string, string> colorReplacementMap = new() { { "#000000", ThemeColor.Instance.eThemeMode == ThemeMode.Dark ? Colors.White.ToHex() : Instance.GetLogoColor().ToHex() } };

            _logoStart.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorReplacementMap);

            return _logoStart;
        }

        // The assigned value is discarded. Any assignment clears the cache, so the next get builds
        // a fresh CachedImage.
        set => _logoStart = null;
    }

    CachedImage? _logoFeed;

    public CachedImage LogoFeed
    {
        get
        {
            if (_logoFeed == null)
            {
                // Dividing by 1.5 makes this logo larger than the other two. For example, a
                // top-bar height of 60 gives 40 for both sides.
                ImageSourceValueConverter tmpValueConverter = new() { PreferedWidth = (int)(Settings.getLayoutHeight(Settings.LayoutHeight.TopBar) / 1.5), PreferedHeight = (int)(Settings.getLayoutHeight(Settings.LayoutHeight.TopBar) / 1.5), UseCentering = false, UsePredefined = false };

                _logoFeed = new CachedImage { HeightRequest = tmpValueConverter.PreferedHeight, WidthRequest = tmpValueConverter.PreferedWidth, HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center, VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center };
            }

            Dictionary<string, string> colorReplacementMap = new() { { "#000000", ThemeColor.Instance.eThemeMode == ThemeMode.Dark ? Colors.White.ToHex() : Instance.GetLogoColor().ToHex() } };

            _logoFeed.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorReplacementMap);

            return _logoFeed;
        }

        // Unlike LogoStart, this setter keeps the assigned image. Later reads and SetLogoFeedColor
        // then recolour that image, and assigning null makes the next read build a new one.
        set => _logoFeed = value;
    }

    CachedImage? _logo;

    /// <summary>
    /// This has no setter, so once built, this image stays for the life of Instance. Unlike
    /// LogoStart, it is centred horizontally.
    /// </summary>
    public CachedImage Logo
    {
        get
        {
            if (_logo == null)
            {
                ImageSourceValueConverter tmpValueConverter = new() { PreferedWidth = (int)(Settings.getLayoutHeight(Settings.LayoutHeight.TopBar) / 2), PreferedHeight = (int)(Settings.getLayoutHeight(Settings.LayoutHeight.TopBar) / 2), UseCentering = false, UsePredefined = false };

                _logo = new CachedImage { HeightRequest = tmpValueConverter.PreferedHeight, WidthRequest = tmpValueConverter.PreferedWidth, HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center, VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center };

            }

            Dictionary<string, string> colorReplacementMap = new() { { "#000000", ThemeColor.Instance.eThemeMode == ThemeMode.Dark ? Colors.White.ToHex() : Instance.GetLogoColor().ToHex() } };

            _logo.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorReplacementMap);

            return _logo;
        }
    }

    /// <summary>
    /// Each read builds a new SelveRo but places the same cached LogoStart image inside it. The
    /// corner radius scales with LayoutDimensions.reduzeFaktor: a factor of 1.5 gives 12.
    /// </summary>
    public SelveRo LogoWithBorder
    {
        get
        {
            SelveRo logoWithBorder = new()
            {
                Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,                
                VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center,
                Padding = Settings.getLayoutHeight(Settings.LayoutHeight.Spacing4)
            };

            // The background follows ColorWhite through a binding rather than a copied value.
            // ChangeMode's dark swap therefore updates wrappers that already exist.
            logoWithBorder.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
            logoWithBorder.Content = LogoStart;

            return logoWithBorder;
        }
    }

    /// <summary>
    /// SetLogoStartColor, SetLogoColor and SetLogoFeedColor each recolour their cached image only
    /// if it has been built. An image that is built later picks up the current mode in its own
    /// getter.
    /// </summary>
    private void SetLogoStartColor()
    {

        if (_logoStart != null)
        {
            Dictionary<string, string> colorReplacementMap = new() { { "#000000", Instance.eThemeMode == ThemeMode.Dark ? Colors.White.ToHex() : Instance.GetLogoColor().ToHex() } };

            _logoStart.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorReplacementMap);
        }
    }
    private void SetLogoColor()
    {

        if (_logo != null)
        {
            Dictionary<string, string> colorReplacementMap = new() { { "#000000", Instance.eThemeMode == ThemeMode.Dark ? Colors.White.ToHex() : Instance.GetLogoColor().ToHex() } };

            _logo.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorReplacementMap);
        }
    }
    private void SetLogoFeedColor()
    {

        if (_logoFeed != null)
        {
            Dictionary<string, string> colorReplacementMap = new() { { "#000000", Instance.eThemeMode == ThemeMode.Dark ? Colors.White.ToHex() : Instance.GetLogoColor().ToHex() } };

            _logoFeed.Source = new FFImageLoading.Maui.SvgImageSource("tbiLogoSvg.svg", 0, 0, true, colorReplacementMap);
        }
    }

    /// <summary>
    /// The value depends only on App.ApplicationRunAs, not on the theme. In dark mode the callers
    /// use white and skip this.
    /// </summary>
    public Color GetLogoColor()
    {
        if (App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN)
        {
            return Color.FromHex("646F02");
        }
        else
        {
            return Color.FromHex("e00034");
        }
    }

    /// <summary>
    /// This applies a palette and then refreshes the existing logos. The default arguments switch
    /// the whole palette and trigger the status-bar callback. If changeOnlyGemeindeColors is true,
    /// only the primary, secondary and action colours change, plus ColorActionBar in light mode or
    /// ColorActionBarText in dark mode.
    /// </summary>
    public void ChangeMode(ThemeMode themeMode, bool changeStatusBarTheme = true, bool changeOnlyGemeindeColors = false, bool statusBarDefaultColors = true)
    {
        // The class name is needed here because the parameter hides the static field of the same
        // name.
        ThemeColor.statusBarDefaultColors = statusBarDefaultColors;

        // Only Dark takes this branch. For example, calling ChangeMode(ThemeMode.Auto) runs the
        // else branch and leaves eThemeMode as Light.
        if (themeMode == ThemeMode.Dark)
        {
            // eThemeMode is set before the palette so that the logo refresh at the end reads the
            // new mode.
            eThemeMode = ThemeMode.Dark;
            ColorPrimary = Tools.PrimaryDark;
            ColorSecondary = Tools.PrimaryDark;
            ColorAction = Tools.DarkAction;
            // This reads the ColorAction getter, which depends on the world. In Bonuswelt or
            // Talberex it copies that world's action colour as it stands before the block below
            // sets it to white. In other worlds it copies the DarkAction value that was just set.
            ColorActionBarText = ColorAction;

            // The remaining dark assignments run only when a full switch is requested.
            if (!changeOnlyGemeindeColors)
            {
                ColorPrimary300 = Color.FromHex("1E1E1E");
                ColorError = Color.FromHex("F04648");
                ColorSuccess = Color.FromHex("27A53C");
                ColorNavigationBar = Color.FromHex("121212");
                ColorBottombarText = Color.FromHex("B9B9B9");
                ColorListHeader = Color.FromHex("FFFFFF");
                ColorListBody = Color.FromHex("757575");
                ColorBodyDark = Color.FromHex("CACACA");
                ColorHeadingsDark = Color.FromHex("FFFFFF");
                ColorPlaceholder = Color.FromHex("9B9B9B");
                ColorHeadingsLight = Color.FromHex("131313");
                ColorBody1Dark = Color.FromHex("B9B9B9");
                ColorGrays200 = Color.FromHex("181818");
                ColorGrays400 = Color.FromHex("CACACA");
                ColorGrays500 = Color.FromHex("848484");
                ColorGrays600 = Color.FromHex("B9B9B9");
                ColorGrays700 = Color.FromHex("FFFFFF");
                ColorInfo = Color.FromHex("467EF0");
                ColorWarning = Color.FromHex("FEA725");
                // These fields are what ColorAction and ColorActionBarText return in the Bonuswelt
                // and Talberex worlds. Setting them here changes those getters' results in those
                // worlds.
                ColorBonusWeltMainActionColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorTalberexWeltMainActionColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorBonusWeltActionBarColor = Color.FromHex("262626"); //Neues Gesamt-Theme
                ColorTalberexWeltActionBarColor = Color.FromHex("262626"); //Neues Gesamt-Theme
                ColorBonusWeltActionBarTextColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorTalberexWeltActionBarTextColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                // The dark palette swaps the two layout colours: ColorBlack takes the ColorWhite
                // key and ColorWhite takes the ColorBlack key. Bindings to ColorWhite, such as
                // LogoWithBorder's background, follow the swap.
                ColorBlack = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorWhite = Settings.getLayoutColor(Settings.LayoutColor.ColorBlack);
                ColorBackgroundOddBonus = Color.FromHex("000000");
                ColorBackgroundEven = Color.FromHex("202020");
                ColorBackgroundOdd = Color.FromHex("2a2a2a");  //Neues Gesamt-Theme
                ColorSubTitle = Color.FromHex("FFFFFF");
                ColorDetailText = Color.FromHex("B9B9B9");
                ColorDetailTextHeader = Color.FromHex("B9B9B9");
                ColorDeactivated = Color.FromHex("919191");
                ColorMainMenuHeader = Color.FromHex("FFFFFF");
                ColorTextAction = Color.FromHex("757575");
                ColorActionBar = Color.FromHex("262626"); //Neues Gesamt-Theme
                ColorHighlightFilterAction = Color.FromHex("FF0046");
                ColorHighlightFilterInaktiv = Color.FromHex("FFFFFF");
                ColorBonusWeltCouponAktiv = Color.FromHex("32873C");
                ColorBonusWeltCouponEinloesbar = Color.FromHex("4d0099");
                ColorBonusWeltCouponInaktiv = Color.FromHex("4d0099");
                ColorBonusWeltCouponEingeloest = Color.FromHex("666666");
                ColorBonusWeltMainDetailTextColor = Color.FromHex("FFFFFF");
                ColorTalberexWeltMainDetailTextColor = Color.FromHex("FFFFFF");
                ColorHeaderTitle = Color.FromHex("FFFFFF"); //Neues Gesamt-Theme

            }


        }
        else
        {
            // This branch covers Light, Default and Auto, and it always stores Light.
            eThemeMode = ThemeMode.Light;
            ColorPrimary = Tools.PrimaryLight;
            ColorSecondary = Tools.PrimaryLight;
            ColorAction = Tools.LightAction;
            // This assignment is outside the changeOnlyGemeindeColors check, unlike its dark-mode
            // counterpart.
            ColorActionBar = Tools.LightAction;

            // This block restores the light values, mostly from LayoutSettings keys or the same
            // literals used by the field initializers.
            if (!changeOnlyGemeindeColors)
            {
                ColorPrimary300 = Settings.getLayoutColor(Settings.LayoutColor.Primary300);
                ColorError = Color.FromHex("EE2E31");
                ColorSuccess = Color.FromHex("229033");
                ColorNavigationBar = Color.FromHex("FAFAFA");
                ColorBottombarText = Color.FromHex("3C3C3C");
                ColorListHeader = Settings.getLayoutColor(Settings.LayoutColor.ColorListHeader);
                ColorListBody = Settings.getLayoutColor(Settings.LayoutColor.ColorListBody);
                ColorBodyDark = Color.FromHex("3C3C3C");
                ColorHeadingsDark = Color.FromHex("0A0A0A");
                ColorPlaceholder = Color.FromHex("9B9B9B");
                ColorHeadingsLight = Color.FromHex("F9F9F9");
                ColorBody1Dark = Color.FromHex("464646");
                ColorGrays200 = Color.FromHex("F3F3F3");
                ColorGrays400 = Color.FromHex("CACACA");
                ColorGrays500 = Color.FromHex("757575");
                ColorGrays600 = Color.FromHex("464646");
                ColorGrays700 = Color.FromHex("0A0A0A");
                ColorInfo = Color.FromHex("2E6FEE");
                ColorWarning = Color.FromHex("FE9D0C");
                ColorBonusWeltMainActionColor = Color.FromHex("4d0099");
                ColorTalberexWeltMainActionColor = Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor);
                ColorBonusWeltActionBarColor = Color.FromHex("4d0099"); //Neues Gesamt-Theme
                ColorTalberexWeltActionBarColor = Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor);//Neues Gesamt-Theme
                ColorBonusWeltActionBarTextColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorTalberexWeltActionBarTextColor = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorBlack = Settings.getLayoutColor(Settings.LayoutColor.ColorBlack);
                ColorWhite = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorBackgroundOddBonus = Color.FromHex("FFFFFF");
                ColorBackgroundEven = Color.FromHex("f6f6f6"); 
                ColorBackgroundOdd = Color.FromHex("ededed");  //Neues Gesamt-Theme
                ColorSubTitle = Settings.getLayoutColor(Settings.LayoutColor.ColorSubTitle);
                ColorDetailText = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailText);
                ColorDetailTextHeader = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailTextHeader);
                ColorDeactivated = Settings.getLayoutColor(Settings.LayoutColor.ColorDetailText); //Neues Gesamt-Theme
                ColorTextAction = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                // The setter writes only _colorActionBarText. In the Bonuswelt and Talberex
                // worlds, the getter keeps returning that world's field, which is set a few lines
                // above.
                ColorActionBarText = Settings.getLayoutColor(Settings.LayoutColor.ColorWhite);
                ColorMainMenuHeader = Settings.getLayoutColor(Settings.LayoutColor.ColorMainMenuHeader);
                ColorHighlightFilterAction = Settings.getLayoutColor(Settings.LayoutColor.ColorAction);
                ColorHighlightFilterInaktiv = Settings.getLayoutColor(Settings.LayoutColor.ColorNavBarInaktiv);
                ColorBonusWeltCouponAktiv = Color.FromHex("32873C");
                ColorBonusWeltCouponEinloesbar = Color.FromHex("4d0099");
                ColorBonusWeltCouponInaktiv = Color.FromHex("4d0099");
                ColorBonusWeltCouponEingeloest = Color.FromHex("666666");
                ColorBonusWeltMainDetailTextColor = Color.FromHex("CB0037");
                ColorTalberexWeltMainDetailTextColor = Settings.getLayoutColor(Settings.LayoutColor.TalberexWeltColor);
                ColorHeaderTitle = Color.FromHex("0A0A0A"); //Neues Gesamt-Theme

            }
        }

        // The null-conditional call does nothing when no status-bar handler is set.
        if (changeStatusBarTheme)
            App.ChangeStatusBarTheme?.Invoke();

        // These three calls run after both branches, so the logos match the new mode even when
        // only the Gemeinde colours changed.
        SetLogoStartColor();
        SetLogoColor();
        SetLogoFeedColor();
    }
}
