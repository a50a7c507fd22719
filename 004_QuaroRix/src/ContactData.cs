using System.Linq;
using System.Text.RegularExpressions;

namespace QuaroRix
{
    /// <summary>
    /// A contact to call, mail or save to the address book, and the rules its fields are checked by.
    /// </summary>
    public class ContactData
    {
        public const string emailValidationRegex = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";
        public const string telValidationRegex = @"^\+?[0-9 /()\-]{4,}$";

        public string TitelVorangestellt { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string TitelNachgestellt { get; set; }
        public string Strasse { get; set; }
        public string Hausnummer { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Telefon1 { get; set; }
        public string Mobile { get; set; }
        public string EMail { get; set; }
        public string Web { get; set; }

        /// <summary>The name to show for the contact: titles, first and last name, e.g. "Dr. Anna Berger MSc".</summary>
        public string getCombinedName()
        {
            return string.Join(" ", new[] { TitelVorangestellt, Vorname, Nachname, TitelNachgestellt }.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        public static bool isTelefonValid(string telefon) => !string.IsNullOrEmpty(telefon) && Regex.IsMatch(telefon.Trim(), telValidationRegex);

        public static bool isWebValid(string web) =>
            Uri.TryCreate(web.Contains("://") ? web : "https://" + web, UriKind.Absolute, out Uri uri)
            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && uri.Host.Contains('.');

        /// <summary>
        /// The number as a dialer takes it: digits only, a leading + kept and a leading 00 turned
        /// into +, e.g. "0043 (2742) 12-34" gives "+4327421234".
        public static string getNormalizedTelefon(string telefon)
        {
            if (string.IsNullOrEmpty(telefon))
                return telefon;
            string digits = Regex.Replace(telefon, "[^0-9]", "");
            if (telefon.TrimStart().StartsWith("+"))
                return "+" + digits;
            return digits.StartsWith("00") ? "+" + digits.Substring(2) : digits;
        }
    }
}
