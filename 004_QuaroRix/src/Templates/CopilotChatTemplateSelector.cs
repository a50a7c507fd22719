/*
 * Picks the chat template for each item by its exact runtime type, so subclasses fall through to
 * the header template. Chat messages split by role and by whether they carry references, indicator
 * and file items get their own templates, and every other item gets the header template. The six
 * template properties must be set before items are rendered.
 */
using QuaroRix.Sql;

namespace QuaroRix.Templates
{
    public class CopilotChatTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }
        public DataTemplate AssistentTemplate { get; set; }
        public DataTemplate AssistentTemplateWithReferences { get; set; }
        public DataTemplate UserTemplate { get; set; }
        public DataTemplate IndicatorTemplate { get; set; }
        public DataTemplate DetailItemTemplate { get; set; }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            try
            {
                if (item.GetType() == typeof(copilotItem))
                {
                    copilotItem cpItem = item as copilotItem;
                    if (cpItem.Role == Json.CopilotRole.User)
                        return UserTemplate;
                    else
                    {
                        // Any role other than User with null or empty References uses the plain
                        // assistant template.
                        if (string.IsNullOrEmpty(cpItem.References))
                            return AssistentTemplate;
                        else
                            return AssistentTemplateWithReferences;
                    }
                }
                else if (item.GetType() == typeof(indicatorItem))
                    return IndicatorTemplate;
                else if (item.GetType() == typeof(dateiItem))
                    return DetailItemTemplate;
                else
                    return HeaderTemplate;
            }
            catch (Exception)
            {
                // A null item makes GetType throw, so it ends here and gets no template.
                return null;
            }
        }
    }
}
