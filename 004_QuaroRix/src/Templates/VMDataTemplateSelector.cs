/*
 * Chooses templates for feed lists: a feedItem is matched by its Ot code and eImageAspect, and
 * every other item gets BasicTemplate.
 */
using QuaroRix.Data;
using QuaroRix.Sql;

namespace QuaroRix.Templates;

public class VMDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate BasicTemplate { get; set; }
    public DataTemplate LandscapeTemplate { get; set; }
    public DataTemplate LandscapeTemplateNewsadoo { get; set; }
    public DataTemplate LandscapeWithDateTemplate { get; set; }
    public DataTemplate PortraitTemplate { get; set; }
    public DataTemplate PortraitTemplateNewsadoo { get; set; }
    public DataTemplate PortraitWithDateTemplate { get; set; }
    public DataTemplate SquareTemplate { get; set; }
    public DataTemplate SquareTemplateNewsadoo { get; set; }
    public DataTemplate SquareWithDateTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        try
        {
            if (item.GetType() == typeof(feedItem))
            {
                var feedItem = item as feedItem;
                // Only VERANSTALTUNG gets dated templates here, so other codes such as TERMIN fall
                // to the default. In each case Square and Portrait pick their own template and any
                // other aspect picks the landscape one, e.g. a NEWSADOO item with Portrait aspect
                // gets PortraitTemplateNewsadoo.
                switch (feedItem.Ot)
                {
                    case "VERANSTALTUNG":
                        return feedItem.eImageAspect == itemBase.ImageAspect.Square ? SquareWithDateTemplate : feedItem.eImageAspect == itemBase.ImageAspect.Portrait ? PortraitWithDateTemplate : LandscapeWithDateTemplate;

                    case "NEWSADOO":
                        return feedItem.eImageAspect == itemBase.ImageAspect.Square ? SquareTemplateNewsadoo : feedItem.eImageAspect == itemBase.ImageAspect.Portrait ? PortraitTemplateNewsadoo : LandscapeTemplateNewsadoo;

                    default:
                        return feedItem.eImageAspect == itemBase.ImageAspect.Square ? SquareTemplate : feedItem.eImageAspect == itemBase.ImageAspect.Portrait ? PortraitTemplate : LandscapeTemplate;
                }
            }
            return BasicTemplate;
        }
        catch (Exception ex)
        {
            // Any exception, such as one from a null item, gives a null template.
            return null;
        }
    }
}
