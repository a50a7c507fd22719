/*
 * Turns a layout name into a styled label. Two lookup tables map each LabelLayout or
 * IconTextLabelLayout to a font size, a font style and a ThemeColor property name, and the label
 * table adds a semantic heading level. getLayoutLabel and getFontAwesomeIconsLabel create a fresh
 * label on each call, apply the table entry when one exists, attach the colour either as a theme
 * binding or as a fixed value, and set the text last. The partial class shares names with
 * LayoutSettings.Spans, but the tables are separate, so a span and a label with the same layout
 * name can look different.
 */
using System.Collections.Generic;

namespace QuaroRix
{
    /// <summary>The ready-styled labels and icon labels of the layouts.</summary>
    public static partial class LayoutSettings
    {
        /// <summary>
        /// LabelLayout names the text label styles. Every value except None has an entry in
        /// labelLayouts, so None yields a label with only the TextLabel defaults. An enum value
        /// added without a table row gets the same bare result silently instead of an error, so
        /// each new value needs a matching row.
        /// </summary>
        public enum LabelLayout { None, Label12, Label34Black, LabelActionDetailText, LabelActionInfoSheetMeldung, LabelActionInfoSheetMeldungBold, LabelActionText, LabelBotBar, LabelBottomSheetButton, LabelBottomSheetFullscreen, LabelBottomSheetNavText, LabelButton, LabelChatCopilot, LabelChatCopilotDisclaimer, LabelChatCopilotTime, LabelContactBlockHeader, LabelContactBlockSubHeader, LabelContactBlockText, LabelCopyrightOverlay, LabelDetailHeaderBlock, LabelDetailHeaderSubTitle, LabelDetailHeaderSubTitleBonus, LabelDetailHeaderTitle, LabelDetailIconItem, LabelDetailIconItemSub, LabelDetailStatus, LabelDetailTalberexProductListView, LabelDetailViewTable, LabelDetailViewTableBold, LabelDetailViewText, LabelDetailViewTextBold, LabelDetailViewTextBoldLinkerPopup, LabelDetailViewWeatherText, LabelDetailWeahterDay, LabelDetailWeatherDaytime, LabelExpanderHeaderBold, LabelFeedDay, LabelFeedKategorie, LabelFeedMonth, LabelFilterHint, LabelFormInputLabel, LabelFotoOverlay, LabelGemeindeStart, LabelGemeindeStartTopUsed, LabelGemeindeStartWetter, LabelHeaderBaseTemplate, LabelHeaderBottomSheetFullscreen, LabelHeaderFeedKalender, LabelHeaderTalberexProductListView, LabelHeroDesc, LabelHeroTemp, LabelHighlightHeaderSubTitle, LabelHighlightHeaderTitle, LabelIconButton, LabelInstanceHeader, LabelIntroHeader, LabelIntroMainText, LabelIntroSubText, LabelIntroText, LabelKioskGemeindeName, LabelKioskScreensaverVeranstaltungHeader, LabelKioskVeranstaltungHeader, LabelLayerChoiceMap, LabelListGroupHeader, LabelListHeader, LabelListItem, LabelListItemNews, LabelListLocation, LabelListNewsDate, LabelListNewsGs, LabelListStartseiteLink, LabelListSubItem, LabelListSubItemItalic, LabelOutlineBorder, LabelPopUp, LabelProfilName, LabelQrCodeScanner, LabelQuicklinkButton, LabelRatingSolidStar, LabelSubTitleBaseTemplate, LabelSummaryBig, LabelSummarySmall, LabelTabViewHeader, LabelTalberexColorBlack24, LabelTalberexWhite18, LabelTalberexWhite24, LabelTorreviaPushSwitch, LabelTorreviaPushSwitchSub, LabelWeahterView, LabelWeatherCard, LabelWeatherCellBottom, LabelWeatherCellTop, LabelWeatherDateHeader, LabelWeatherDateTitle }
        /// <summary>
        /// IconTextLabelLayout names the icon label styles. As with LabelLayout, None has no entry
        /// in iconLayouts and produces a centred label with none of the table's font, size or
        /// colour applied; a value added here without a row in iconLayouts behaves the same way.
        /// </summary>
        public enum IconTextLabelLayout { None, FeedGlobe, IconTextLabelFontAwesomeIconButton, IconTextLabelFontAwesomeIconInputfield, IconTextLabelFontAwesomeLabelListInfoKalender, IconTextLabelFontAwesomeLightAction, IconTextLabelFontAwesomeLightActionClose, IconTextLabelFontAwesomeLightBackButton, IconTextLabelFontAwesomeLightBottomBar, IconTextLabelFontAwesomeLightBottomInfoFilter, IconTextLabelFontAwesomeLightListIcon, IconTextLabelFontAwesomeLightLocation, IconTextLabelFontAwesomeLightMoreAction, IconTextLabelFontAwesomeLightSecondary, IconTextLabelFontAwesomeLightSettings, IconTextLabelFontAwesomeListFilter, IconTextLabelFontAwesomeQuicklinkMainIcon, IconTextLabelFontAwesomeRegularAction, IconTextLabelFontAwesomeRegularBackButton, IconTextLabelFontAwesomeRegularBottomBar, IconTextLabelFontAwesomeRegularTopBar, IconTextLabelFontAwesomeSolidAction, IconTextLabelFontAwesomeSolidArrow, IconTextLabelFontAwesomeSolidBigIcon, IconTextLabelFontAwesomeSolidBottomBar, IconTextLabelFontAwesomeSolidDetailIcon, IconTextLabelFontAwesomeSolidDetailIconItemArrow, IconTextLabelFontAwesomeSolidListIcon, IconTextLabelFontAwesomeSolidNFCIcon, IconTextLabelFontAwesomeSolidReactionBadge, IconTextLabelFontAwesomeSolidTopBar, IconTextLabelMenu, IntroMuell }

        // size, font, colour (a ThemeColor property), semantic heading of each label layout.
        static readonly Dictionary<LabelLayout, (double Size, TextLabel.FontStyle Font, string Color, SemanticHeadingLevel Heading)> labelLayouts = new()
        {
            [LabelLayout.Label12] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.Label34Black] = (34, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelActionDetailText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelActionInfoSheetMeldung] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelActionInfoSheetMeldungBold] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelActionText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelBotBar] = (10, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBottombarText), SemanticHeadingLevel.None),
            [LabelLayout.LabelBottomSheetButton] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelBottomSheetFullscreen] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelBottomSheetNavText] = (10, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBottombarText), SemanticHeadingLevel.None),
            [LabelLayout.LabelButton] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelChatCopilot] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelChatCopilotDisclaimer] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelChatCopilotTime] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelContactBlockHeader] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelContactBlockSubHeader] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelContactBlockText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelCopyrightOverlay] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorWhite), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailHeaderBlock] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelDetailHeaderSubTitle] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailHeaderSubTitleBonus] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailHeaderTitle] = (22, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level1),
            [LabelLayout.LabelDetailIconItem] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailIconItemSub] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailStatus] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailTalberexProductListView] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailViewTable] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailViewTableBold] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailViewText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailViewTextBold] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailViewTextBoldLinkerPopup] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailViewWeatherText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailWeahterDay] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelDetailWeatherDaytime] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelExpanderHeaderBold] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelFeedDay] = (24, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelFeedKategorie] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelFeedMonth] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelFilterHint] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelFormInputLabel] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelFotoOverlay] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorWhite), SemanticHeadingLevel.None),
            [LabelLayout.LabelGemeindeStart] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelGemeindeStartTopUsed] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelGemeindeStartWetter] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelHeaderBaseTemplate] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelHeaderBottomSheetFullscreen] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelHeaderFeedKalender] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelHeaderTalberexProductListView] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelHeroDesc] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelHeroTemp] = (24, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelHighlightHeaderSubTitle] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelHighlightHeaderTitle] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelIconButton] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelInstanceHeader] = (22, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level1),
            [LabelLayout.LabelIntroHeader] = (22, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level1),
            [LabelLayout.LabelIntroMainText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelIntroSubText] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelIntroText] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorDetailText), SemanticHeadingLevel.None),
            [LabelLayout.LabelKioskGemeindeName] = (22, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level1),
            [LabelLayout.LabelKioskScreensaverVeranstaltungHeader] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelKioskVeranstaltungHeader] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelLayerChoiceMap] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelListGroupHeader] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelListHeader] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelListItem] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelListItemNews] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelListLocation] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelListNewsDate] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelListNewsGs] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelListStartseiteLink] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelListSubItem] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelListSubItemItalic] = (12, TextLabel.FontStyle.PoppinsItalic, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelOutlineBorder] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelPopUp] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelProfilName] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelQrCodeScanner] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelQuicklinkButton] = (14, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorAction), SemanticHeadingLevel.None),
            [LabelLayout.LabelRatingSolidStar] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelSubTitleBaseTemplate] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelSummaryBig] = (24, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelSummarySmall] = (12, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelTabViewHeader] = (18, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelTalberexColorBlack24] = (24, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelTalberexWhite18] = (18, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorWhite), SemanticHeadingLevel.None),
            [LabelLayout.LabelTalberexWhite24] = (24, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorWhite), SemanticHeadingLevel.None),
            [LabelLayout.LabelTorreviaPushSwitch] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelTorreviaPushSwitchSub] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelWeahterView] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelWeatherCard] = (14, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorBlack), SemanticHeadingLevel.None),
            [LabelLayout.LabelWeatherCellBottom] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelWeatherCellTop] = (12, TextLabel.FontStyle.PoppinsRegular, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.None),
            [LabelLayout.LabelWeatherDateHeader] = (12, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.Level2),
            [LabelLayout.LabelWeatherDateTitle] = (12, TextLabel.FontStyle.PoppinsBold, nameof(ThemeColor.ColorSubTitle), SemanticHeadingLevel.Level2),
        };

        /// <summary>
        /// Size, FontAwesome style and ThemeColor property name of each icon layout. There is no
        /// heading column, and getFontAwesomeIconsLabel never sets a SemanticHeader. For example,
        /// IconTextLabelFontAwesomeQuicklinkMainIcon gives size 40, FontAwesomeLight and a colour
        /// bound to ColorAction. The colour names use nameof, so renaming or removing a ThemeColor
        /// property breaks the build instead of the lookup at run time.
        /// </summary>
        static readonly Dictionary<IconTextLabelLayout, (double Size, TextLabel.FontStyle Font, string Color)> iconLayouts = new()
        {
            [IconTextLabelLayout.FeedGlobe] = (14, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorSubTitle)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeIconButton] = (20, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeIconInputfield] = (20, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLabelListInfoKalender] = (14, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightAction] = (18, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorAction)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightActionClose] = (28, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorWhite)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightBackButton] = (22, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomBar] = (22, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBottombarText)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter] = (18, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightListIcon] = (20, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightLocation] = (14, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorSubTitle)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction] = (18, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorAction)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightSecondary] = (18, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorSecondary)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeLightSettings] = (18, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeListFilter] = (12, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeQuicklinkMainIcon] = (40, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorAction)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeRegularAction] = (18, TextLabel.FontStyle.FontAwesomeRegular, nameof(ThemeColor.ColorAction)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeRegularBackButton] = (22, TextLabel.FontStyle.FontAwesomeRegular, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar] = (22, TextLabel.FontStyle.FontAwesomeRegular, nameof(ThemeColor.ColorBottombarText)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeRegularTopBar] = (22, TextLabel.FontStyle.FontAwesomeRegular, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidAction] = (18, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorAction)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow] = (14, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorSubTitle)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidBigIcon] = (40, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidBottomBar] = (22, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBottombarText)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIcon] = (20, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow] = (20, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorSubTitle)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidListIcon] = (20, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidNFCIcon] = (40, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidReactionBadge] = (14, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelFontAwesomeSolidTopBar] = (22, TextLabel.FontStyle.FontAwesomeSolid, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IconTextLabelMenu] = (22, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorBlack)),
            [IconTextLabelLayout.IntroMuell] = (40, TextLabel.FontStyle.FontAwesomeLight, nameof(ThemeColor.ColorAction)),
        };


        /// <summary>
        /// A label in the given layout. setVisibility: the label shows only while it has a text.
        /// isDynamicColor: the colour follows the theme, else it is the current one, fixed.
        /// </summary>
        public static TextLabel getLayoutLabel(LabelLayout labelLayout, string text = null, bool useSemHeadsingLevel = true, bool setVisibility = false, bool isDynamicColor = true)
        {
            // Each call creates a new label, so the caller owns it and styling one result never
            // affects another.
            TextLabel label = new TextLabel();
            // The table lookup decides everything in this block. For LabelDetailHeaderTitle, the
            // entry (22, PoppinsBold, ColorBlack, Level1) yields size 22, bold Poppins, black text
            // and heading level 1. On a miss, as for None, the whole block is skipped, so
            // useSemHeadsingLevel and isDynamicColor then have no effect.
            if (labelLayouts.TryGetValue(labelLayout, out var layout))
            {
                // Font style and size come straight from the tuple; nothing scales or clamps the
                // size here.
                label.CustomFont = layout.Font;
                // The table's sizes are 10, 12, 14, 18, 22, 24 and 34; for example, LabelBotBar
                // gets 10 and Label34Black gets 34.
                label.TorreviaFontSize = layout.Size;
                // With isDynamicColor, TextColor is bound through ThemeColor.Instance.GetBinding
                // to the property named in the tuple. Otherwise, reflection reads that property's
                // current value from ThemeColor.Instance and casts it to Color; for
                // LabelCopyrightOverlay this reads ColorWhite. A name with no matching public
                // property would make GetProperty return null and GetValue throw, and a property
                // that isn't a Color would fail the cast.
                if (isDynamicColor)
                    label.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding(layout.Color));
                else
                    label.TextColor = (Color)typeof(ThemeColor).GetProperty(layout.Color).GetValue(ThemeColor.Instance);
                // The heading is applied only inside the table branch, and it is assigned even
                // when the entry says SemanticHeadingLevel.None. Level1 goes to
                // LabelDetailHeaderTitle, LabelInstanceHeader, LabelIntroHeader and
                // LabelKioskGemeindeName. Level2 goes to every 18-point bold entry, to
                // LabelHeroTemp at 24 and to the two 12-point weather date labels. With
                // useSemHeadsingLevel false, these are all left at the TextLabel default.
                if (useSemHeadsingLevel)
                    label.SemanticHeader = layout.Heading;
            }
            // The visibility rule has two parts because the starting text and later changes reach
            // it differently: the first assignment covers the text passed in now, and the handler
            // covers every change afterwards.
            if (setVisibility)
            {
                // This is computed from the argument, not from label.Text, because Text isn't
                // assigned until later. A null or empty text gives false and "abc" gives true.
                // With a null text, Text is never assigned and no change event fires, so this line
                // alone decides the starting state.
                label.IsVisible = !string.IsNullOrEmpty(text);
                // The handler is attached before Text is set, so the assignment further down also
                // passes through it and reruns the same check. It captures label itself and is
                // never detached, so the rule lasts for the label's lifetime: setting Text to an
                // empty string later hides the label, and setting it to "abc" shows it again.
                label.PropertyChanged += (s, e) =>
                {
                    // Only Text changes count. Every other PropertyChanged is ignored, including
                    // the IsVisible change this handler makes itself, so the handler can't trigger
                    // itself in a loop.
                    if (e.PropertyName == Label.TextProperty.PropertyName)
                        label.IsVisible = !string.IsNullOrEmpty(label.Text);
                };
            }
            // Text is set last, after the font, colour and visibility handler are in place. With a
            // null text it is left untouched, so the label keeps TextLabel's default text and,
            // with setVisibility, stays hidden.
            if (text != null)
                label.Text = text;
            // The caller receives a styled label not yet placed in any layout; with setVisibility
            // it already carries the handler, so later Text updates keep toggling IsVisible.
            return label;
        }

        /// <summary>A FontAwesome icon label in the given layout; the glyph is set by the caller.</summary>
        public static FontAwesomeIconTextLabel getFontAwesomeIconsLabel(IconTextLabelLayout iconLayout, string glyph = null)
        {
            // Both alignments are set in the initializer, outside the table lookup, so every icon
            // label is centred, even one for None.
            FontAwesomeIconTextLabel label = new FontAwesomeIconTextLabel
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            // Unlike getLayoutLabel, there is no isDynamicColor or heading option here. A hit
            // always applies font, size and a theme-bound colour, and a miss applies none of them.
            if (iconLayouts.TryGetValue(iconLayout, out var layout))
            {
                // The font comes from the tuple's FontAwesome style, for example FontAwesomeSolid
                // for IconTextLabelFontAwesomeListFilter.
                label.CustomFont = layout.Font;
                // The size is used as given: 12 for IconTextLabelFontAwesomeListFilter and 40 for
                // IconTextLabelFontAwesomeSolidBigIcon.
                label.TorreviaFontSize = layout.Size;
                // The colour is always bound to the named ThemeColor property, so an icon label
                // follows the theme; a fixed colour has to be set by the caller after this method
                // returns.
                label.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding(layout.Color));
            }
            // The glyph is a text character drawn in the FontAwesome font chosen above, so it
            // appears as an icon only when the table supplied that font; for None it shows in the
            // default font.
            if (glyph != null)
                label.Text = glyph;
            // Like getLayoutLabel, each call returns a separate instance that is not yet attached
            // to any layout.
            return label;
        }

    }
}
