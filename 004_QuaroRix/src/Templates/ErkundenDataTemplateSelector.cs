/*
 * Chooses between a world header and a menu group template by the item's exact type. Group items
 * decide by their IsWorld flag, menu groups and menu items share one template, and every other
 * type, world items included, gets the world header.
 */
using QuaroRix.Sql;

namespace QuaroRix.Templates
{
    public class ErkundenDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate WorldTemplateHeader { get; set; }
        public DataTemplate MenuGroupTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            try
            {
                if (item.GetType() == typeof(groupItemErkunden))
                {
                    if (((groupItemErkunden)item).IsWorld)
                        return WorldTemplateHeader;
                    else
                        return MenuGroupTemplate;
                }
                else if (item.GetType() == typeof(menuGroup) || item.GetType() == typeof(menuItem))
                    return MenuGroupTemplate;
                else if (item.GetType() == typeof(worldItem))
                    return WorldTemplateHeader;
                else
                    return WorldTemplateHeader;
            }
            catch (Exception)
            {
                // Reached for a null item, since GetType then throws.
                return null;
            }
        }
    }
}
