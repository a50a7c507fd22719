/*
 * Picks a template for calendar list items by exact type: kalenderItem gets KalenderTemplate,
 * feedItem gets FeedTemplate, and every other item, including subclasses, gets NoEntryTemplate. An
 * exception, such as one from a null item, returns null.
 */
using QuaroRix.Sql;
using System;

namespace QuaroRix.Templates;

public class StartseiteKalenderTemplateSelector : DataTemplateSelector
{
    public DataTemplate NoEntryTemplate { get; set; }
    public DataTemplate KalenderTemplate { get; set; }
    public DataTemplate FeedTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        try
        {
            if (item.GetType() == typeof(kalenderItem))
            {
                return KalenderTemplate;
            }
            if (item.GetType() == typeof(feedItem))
            {
                return FeedTemplate;
            }
            return NoEntryTemplate;
        }
        catch (Exception ex)
        {
            return null;
        }
    }
}
