/*
 * Chooses a list-row template from three separate facts about the item: whether it is a feed item,
 * whether it is an event or calendar item that shows a date, and its image aspect. The two flags
 * and the aspect together index a grid of twelve settable templates. Any aspect other than Square
 * or Portrait is treated as landscape.
 */
namespace QuaroRix.Templates
{
    public class ListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PortraitTemplate { get; set; }
        public DataTemplate LandscapeTemplate { get; set; }
        public DataTemplate SquareTemplate { get; set; }

        public DataTemplate PortraitTemplateWithDate { get; set; }
        public DataTemplate LandscapeTemplateWithDate { get; set; }
        public DataTemplate SquareTemplateWithDate { get; set; }

        public DataTemplate PortraitTemplateFeed { get; set; }
        public DataTemplate LandscapeTemplateFeed { get; set; }
        public DataTemplate SquareTemplateFeed { get; set; }

        public DataTemplate PortraitTemplateFeedWithDate { get; set; }
        public DataTemplate LandscapeTemplateFeedWithDate { get; set; }
        public DataTemplate SquareTemplateFeedWithDate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            try
            {
                // The is checks also match subclasses of these types, and the date flag applies in
                // both the feed and the non-feed branch.
                bool bWithDate = (item is QuaroRix.Sql.veranstaltungItem || item is QuaroRix.Sql.kalenderItem);
                bool bIsFeed = (item is QuaroRix.Sql.feedItem);
                // This is null when the item is not an itemBase, so the eImageAspect access below
                // throws and the catch returns null.
                var itemBase = item as QuaroRix.Sql.itemBase;
                if (bIsFeed)
                {                    
                    // For example, a feedItem with a Portrait aspect and no date flag yields
                    // PortraitTemplateFeed.
                    return itemBase.eImageAspect == Sql.itemBase.ImageAspect.Square ? (bWithDate ? SquareTemplateFeedWithDate : SquareTemplateFeed) :
                           itemBase.eImageAspect == Sql.itemBase.ImageAspect.Portrait ? (bWithDate ? PortraitTemplateFeedWithDate : PortraitTemplateFeed) :
                                                                                        (bWithDate ? LandscapeTemplateFeedWithDate : LandscapeTemplateFeed);                }
                else
                {
                    return itemBase.eImageAspect == Sql.itemBase.ImageAspect.Square ? (bWithDate ? SquareTemplateWithDate : SquareTemplate) :
                           itemBase.eImageAspect == Sql.itemBase.ImageAspect.Portrait ? (bWithDate ? PortraitTemplateWithDate : PortraitTemplate) :
                                                                                        (bWithDate ? LandscapeTemplateWithDate : LandscapeTemplate);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
