/*
 * Holds a consultation-hours block, with a times text, a header that also serves as the title, a
 * header for the days and a list of Personal entries. loadJsonData copies all four from a
 * jsonsprechzeiten source and ignores jsonIsList.
 */
#nullable disable

using QuaroRix.Json;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class sprechzeitenItem : itemBase
    {
        private string _zeiten;
        private string _headerzeiten;
        private List<Personal> _personen;
        private string _sprechtageheader;

        public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
        public string headerzeiten { get => _headerzeiten; set => SetProperty(ref _headerzeiten, value); }
        /// <summary>
        /// personen holds whatever list the source supplies; nothing here turns a null list into an
        /// empty one.
        /// </summary>
        public List<Personal> personen { get => _personen; set => SetProperty(ref _personen, value); }
        public string sprechtageheader { get => _sprechtageheader; set => SetProperty(ref _sprechtageheader, value); }

        /// <summary>
        /// The title is headerzeiten, and this item has no subtitle or image.
        /// </summary>
        protected override string getTitle()
        {
            return headerzeiten;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Returns false and changes nothing for any source that is not a jsonsprechzeiten, null
        /// included.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonsprechzeiten)
            {
                var js = source as jsonsprechzeiten;
                zeiten = js.zeiten;
                headerzeiten = js.headerzeiten;
                personen = js.personen;
                sprechtageheader = js.sprechtageheader;

                return true;
            }
            return false;
        }
    }
}
