/*
 * Uses the no-entry template only for items whose exact type is noEntryItem, so subclasses and all
 * other items get the list template.
 */
using QuaroRix.Sql;

namespace QuaroRix.Templates
{
    public class ListItemAndNoEntryTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NoEntryTemplate { get; set; }
        public DataTemplate ListTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
           try
            {
                if (item.GetType() == typeof(noEntryItem))
                    return NoEntryTemplate;
                else
                    return ListTemplate;
            }
            catch (Exception)
            {
                // A null item throws in GetType and gets no template.
                return null;
            }
        }
    }
}
