/*
 * Picks one of twelve templates for a bonus list entry from two keys: the item's Ot string and its
 * image aspect. Each Ot case maps Square, Portrait and any other aspect to its own trio of
 * templates. The templates come in only through the settable properties, so they must be assigned
 * before the selector runs; an unassigned one is returned as null.
 */
namespace QuaroRix.Templates
{
    public class BonusDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Only the GELBESEITE case uses the three templates that lack Merken in their names.
        /// </summary>
        public DataTemplate BonusTemplate { get; set; }
        public DataTemplate BonusTemplatePortrait { get; set; }
        public DataTemplate BonusTemplateSquare { get; set; }
        public DataTemplate BonusTemplateWithMerken { get; set; }
        public DataTemplate BonusTemplatePortraitWithMerken { get; set; }
        public DataTemplate BonusTemplateSquareWithMerken { get; set; }
        public DataTemplate BonusTemplateWithMerkenWithoutDate { get; set; }
        public DataTemplate BonusTemplatePortraitWithMerkenWithoutDate { get; set; }
        public DataTemplate BonusTemplateSquareWithMerkenWithoutDate { get; set; }

        public DataTemplate BonusTemplateWithMerkenNewsadoo { get; set; }
        public DataTemplate BonusTemplatePortraitWithMerkenNewsadoo { get; set; }
        public DataTemplate BonusTemplateSquareWithMerkenNewsadoo { get; set; }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            try
            {
                // The comparison is on the exact type, so a subclass of bonusPraemienItem skips
                // the Ot checks and gets BonusTemplateWithMerken. A null item throws here and ends
                // in the catch.
                if (item.GetType() == typeof(Sql.bonusPraemienItem))
                {
                    var bonus = item as QuaroRix.Sql.bonusPraemienItem;

                    // Ot is compared case-sensitively, so "gelbeseite" with a Portrait aspect
                    // falls to the last branch and yields BonusTemplatePortraitWithMerken.
                    if (bonus.Ot == "GELBESEITE")
                    {
                        // Any aspect other than Square or Portrait takes the plain template of its
                        // case.
                        return bonus.eImageAspect == Sql.itemBase.ImageAspect.Square ? BonusTemplateSquare :
                               bonus.eImageAspect == Sql.itemBase.ImageAspect.Portrait ? BonusTemplatePortrait : BonusTemplate;
                    }
                    else if (bonus.Ot == "VERANSTALTUNG")
                    {
                        return bonus.eImageAspect == Sql.itemBase.ImageAspect.Square ? BonusTemplateSquareWithMerkenWithoutDate :
                               bonus.eImageAspect == Sql.itemBase.ImageAspect.Portrait ? BonusTemplatePortraitWithMerkenWithoutDate : BonusTemplateWithMerkenWithoutDate;
                    }
                    else if (bonus.Ot == "NEWSADOO")
                    {
                        return bonus.eImageAspect == Sql.itemBase.ImageAspect.Square ? BonusTemplateSquareWithMerkenNewsadoo :
                               bonus.eImageAspect == Sql.itemBase.ImageAspect.Portrait ? BonusTemplatePortraitWithMerkenNewsadoo : BonusTemplateWithMerkenNewsadoo;
                    }
                    else
                    {
                        return bonus.eImageAspect == Sql.itemBase.ImageAspect.Square ? BonusTemplateSquareWithMerken :
                               bonus.eImageAspect == Sql.itemBase.ImageAspect.Portrait ? BonusTemplatePortraitWithMerken : BonusTemplateWithMerken;
                    }
                }
                else
                    return BonusTemplateWithMerken;
            }
            catch (Exception es)
            {
                // Any exception yields null rather than a template.
                return null;
            }
        }
    }
}
