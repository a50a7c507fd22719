/*
 * Picks start page templates by exact runtime type: groupItemStartseite gets QuickLinkTemplate,
 * gemeindeKonfig gets StartseiteHeaderTemplate, and any other item gets QuickLinkItemTemplate. An
 * exception, such as one from a null item, returns null.
 */
using QuaroRix.Sql;
using System;

namespace QuaroRix.Templates;

public class StartseiteDataLandscapeTemplateSelector : DataTemplateSelector
{
    public DataTemplate StartseiteHeaderTemplate { get; set; }
    public DataTemplate QuickLinkTemplate { get; set; }
    public DataTemplate QuickLinkItemTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        try
        {
            if (item.GetType() == typeof(groupItemStartseite))
            {
                return QuickLinkTemplate;
            }
            if (item.GetType() == typeof(gemeindeKonfig))
            {
                return StartseiteHeaderTemplate;
            }
            return QuickLinkItemTemplate;
        }
        catch (Exception ex)
        {
            return null;
        }
    }
}
