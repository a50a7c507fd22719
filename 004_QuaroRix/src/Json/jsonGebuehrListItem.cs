/*
 * Holds one fee entry as data-contract members: text fields, a file described by four strings,
 * amount strings with their labels, two ints, two flags and a nested list of
 * jsonFuehrungsPersonListItem. Each property reads a private field and writes it through the
 * inherited SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A fee with its amounts, documents and contact persons.
    /// </summary>
    [DataContract]
    public class jsonGebuehrListItem : jsonDataItem
    {
        private string _bez;
        private string _text;
        private string _datei;
        private string _dateibez;
        /// <summary>
        /// dateisize and dateiextension are strings, so the size arrives as text, not as a number.
        /// </summary>
        private string _dateisize;
        private string _dateiextension;
        /// <summary>
        /// zustaendigkeitonr and zusatzseiteOnr have no initializer, so an unset value reads 0 and
        /// cannot be told apart from a real 0.
        /// </summary>
        private int _zustaendigkeitonr;
        private bool _nurzustaendigkeit;
        private int _zusatzseiteOnr;
        private string _zustaendigkeitBez;
        private string _zusatzBez;
        /// <summary>
        /// The euro amounts are strings, so they arrive as text and any arithmetic needs a parse
        /// first. Each amount sits between a text field and a zusatz field of its own.
        /// </summary>
        private string _euroinklusivetext;
        private string _euroinklusive;
        private string _zusatzeuroinkl;
        private string _euroexklusivetext;
        private string _euroexklusive;
        private string _zusatzeuroexkl;
        /// <summary>
        /// Like nurzustaendigkeit, this bool has no initializer, so an absent value reads false.
        /// </summary>
        private bool _shownachkomma;
        /// <summary>
        /// Reuses the funktion-and-persons type, so each entry nests its own person and foerderung
        /// lists; the field starts as null.
        /// </summary>
        private List<jsonFuehrungsPersonListItem> _personen;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        [DataMember] public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        [DataMember] public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        [DataMember] public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }
        [DataMember] public int zustaendigkeitonr { get => _zustaendigkeitonr; set => SetProperty(ref _zustaendigkeitonr, value); }
        [DataMember] public bool nurzustaendigkeit { get => _nurzustaendigkeit; set => SetProperty(ref _nurzustaendigkeit, value); }
        [DataMember] public int zusatzseiteOnr { get => _zusatzseiteOnr; set => SetProperty(ref _zusatzseiteOnr, value); }
        [DataMember] public string zustaendigkeitBez { get => _zustaendigkeitBez; set => SetProperty(ref _zustaendigkeitBez, value); }
        [DataMember] public string zusatzBez { get => _zusatzBez; set => SetProperty(ref _zusatzBez, value); }
        [DataMember] public string euroinklusivetext { get => _euroinklusivetext; set => SetProperty(ref _euroinklusivetext, value); }
        [DataMember] public string euroinklusive { get => _euroinklusive; set => SetProperty(ref _euroinklusive, value); }
        [DataMember] public string zusatzeuroinkl { get => _zusatzeuroinkl; set => SetProperty(ref _zusatzeuroinkl, value); }
        [DataMember] public string euroexklusivetext { get => _euroexklusivetext; set => SetProperty(ref _euroexklusivetext, value); }
        [DataMember] public string euroexklusive { get => _euroexklusive; set => SetProperty(ref _euroexklusive, value); }
        [DataMember] public string zusatzeuroexkl { get => _zusatzeuroexkl; set => SetProperty(ref _zusatzeuroexkl, value); }
        [DataMember] public bool shownachkomma { get => _shownachkomma; set => SetProperty(ref _shownachkomma, value); }
        [DataMember] public List<jsonFuehrungsPersonListItem> personen { get => _personen; set => SetProperty(ref _personen, value); }
    }
}
