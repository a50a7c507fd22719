/*
 * Maps each start page item to one of the configured templates by comparing its exact runtime
 * type, so subclasses of the listed types fall through to the default LandscapeWithDateTemplate.
 * Feed items are split further by their Ot type code and eImageAspect. The checks run in a fixed
 * order and the first match wins. A template property left unset makes the method return null, and
 * so does any exception.
 */
using QuaroRix.Data;
using QuaroRix.Sql;

namespace QuaroRix.Templates;

public class StartseiteDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate StartseiteHeaderTemplate { get; set; }
    public DataTemplate LandscapeStoererTemplate { get; set; }
    public DataTemplate LandscapeTemplate { get; set; }
    public DataTemplate LandscapeTemplateNewsadoo { get; set; }
    public DataTemplate LandscapeDokumentTemplate { get; set; }
    public DataTemplate LandscapeWithDateTemplate { get; set; }
    public DataTemplate PortraitTemplate { get; set; }
    public DataTemplate PortraitWithDateTemplate { get; set; }
    public DataTemplate SquareTemplate { get; set; }
    public DataTemplate SquareWithDateTemplate { get; set; }

    public DataTemplate NewsTemplateHeader { get; set; }
    public DataTemplate KalenderTemplate { get; set; }
    public DataTemplate QuickLinkTemplate { get; set; }
    public DataTemplate TabTemplate { get; set; }
    public DataTemplate LoginTemplate { get; set; }
    public DataTemplate LoggedInTemplate { get; set; }
    public DataTemplate NoEntryTemplate { get; set; }
    public DataTemplate FooterTemplate { get; set; }
    public DataTemplate SquareTemplateWithBorder { get; set; }
    public DataTemplate LandscapeDokumentTemplateBorder { get; set; }
    public DataTemplate PortraitTemplateBorder { get; set; }
    public DataTemplate LoggedInActionBarItemTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        try
        {
            // A start page group whose funktion is muellkalenderstrassenlist is shown as a
            // calendar; every other group is shown as quick links.
            if (item.GetType() == typeof(groupItemStartseite))
            {
                // Hier über die Funktion prüfen, um ggfls. einen Kalender anzuzeigen
                if (((groupItemStartseite)item).funktion == Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist)
                    return KalenderTemplate;
                return QuickLinkTemplate;
           }
            if (item.GetType() == typeof(gemeindeKonfig))
            {
                return StartseiteHeaderTemplate;
            }
            if (item.GetType() == typeof(menuItem))
            {
                return TabTemplate;
            }
            // nun wirds etwas schwieriger - normales FeedItem!
            if (item.GetType() == typeof(feedItem))
            {
                // IsStörer is checked before the Ot switch, so a flagged item gets
                // LandscapeStoererTemplate whatever its type code or aspect.
                var feedItem = item as feedItem;
                // Börsenstoerer gesondert anzeigen!
                if (feedItem.IsStörer)
                    return LandscapeStoererTemplate;

                switch (feedItem.Ot)
                {
                    case "ZEITUNG":
                    case "AMTSTAFEL_CONTENT":
                        // Here the middle test is for Landscape. Square gives the bordered square
                        // template, Landscape gives the bordered document template, and any other
                        // aspect, including Portrait, gives the bordered portrait template.
                        return feedItem.eImageAspect == itemBase.ImageAspect.Square ? SquareTemplateWithBorder : feedItem.eImageAspect == itemBase.ImageAspect.Landscape ?  LandscapeDokumentTemplateBorder : PortraitTemplateBorder;

                    case "TERMIN":
                    case "VERANSTALTUNG":
                    case "EVENTMARKT":
                        // Dated types use the with-date templates. Square and Portrait get their
                        // own templates, and any other aspect falls to LandscapeWithDateTemplate.
                        return feedItem.eImageAspect == itemBase.ImageAspect.Square ? SquareWithDateTemplate : feedItem.eImageAspect == itemBase.ImageAspect.Portrait ? PortraitWithDateTemplate : LandscapeWithDateTemplate;

                    case "NEWSADOO":
                        // NEWSADOO items always use the landscape variant, whatever their aspect.
                        return LandscapeTemplateNewsadoo;

                    default:
                        return feedItem.eImageAspect == itemBase.ImageAspect.Square ? SquareTemplate : feedItem.eImageAspect == itemBase.ImageAspect.Portrait ? PortraitTemplate : LandscapeTemplate;
                }
            }
            // Login Template
            if (item.GetType() == typeof(textItem))
            {
                // A textItem is shown with the login template, while a loginItem below gets the
                // logged-in one.
                return LoginTemplate;
            }

            if (item.GetType() == typeof(loginItem))
            {
                return LoggedInTemplate;
            }
            // ActionBarItem
            if (item.GetType() == typeof(ActionBarItem))
            {
                return LoggedInActionBarItemTemplate;
            }

            if (item.GetType() == typeof(footerItem))
            {
                return FooterTemplate;
            }
            if (item.GetType() == typeof(noEntryItem))
            {
                return NoEntryTemplate;
            }
            //Default Template
            return LandscapeWithDateTemplate;
        }
        catch (Exception ex)
        {
            return null;
        }
    }
}
