/*
 * Chooses a list template for each item. A bonusPraemienItem gets the square, portrait or plain
 * bonus template by its eImageAspect, with landscape and any other aspect falling to
 * BonusTemplate. Every other item gets BasicListTemplateSquare.
 */
using QuaroRix.Sql;
using System;

namespace QuaroRix.Templates;

public class JalravoDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate BonusTemplate { get; set; }
    public DataTemplate BonusTemplatePortrait { get; set; }
    public DataTemplate BonusTemplateSquare { get; set; }
    public DataTemplate BasicListTemplateSquare { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        try
        {
            if (item.GetType() == typeof(bonusPraemienItem))
            {
                bonusPraemienItem data = item as bonusPraemienItem;
                return data.eImageAspect == itemBase.ImageAspect.Square ? BonusTemplateSquare : data.eImageAspect == itemBase.ImageAspect.Portrait ? BonusTemplatePortrait : BonusTemplate;
            }
            return BasicListTemplateSquare;
        }
        catch (Exception ex)
        {
            // Any exception, such as a null item making GetType throw, yields a null template.
            return null;
        }
    }
}
