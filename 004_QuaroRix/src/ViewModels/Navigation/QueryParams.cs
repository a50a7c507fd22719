/*
 * A plain settable property bag passed through navigation: tile identifiers, titles, an itemBase
 * model, two detail numbers and an ordered list of string pairs, with no logic or defaults.
 */
using QuaroRix.Sql;
using System;
using System.Collections.Generic;

namespace QuaroRix.ViewModels.Navigation
{
    public class QueryParams
    {
        public Guid KachelGuid { get; set; }
        public int KachelId { get; set; }
        public int TypoId { get; set; }
        public string Title { get; set; }
        public string DetailTitle { get; set; }
        public itemBase Model { get; set; }
        public int DetailOnr { get; set; }
        public int DetailOnrGnr { get; set; }

        public List<KeyValuePair<string, string>> ParamsList { get; set; }
    }
}
