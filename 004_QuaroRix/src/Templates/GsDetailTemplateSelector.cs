/*
 * Shows feed items with the feed template and all other items with the landscape template.
 */
using QuaroRix.Sql;


namespace QuaroRix.Templates
{
    public class GsDetailTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FeedTemplate { get; set; }
        public DataTemplate LandscapeTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            try
            {
                // The is test also matches subclasses and is false for null, so a null item gets
                // the landscape template.
                return item is feedItem ? FeedTemplate : LandscapeTemplate;
            }
            catch (Exception)
            {
                return LandscapeTemplate;
            }
        }
    }
}
