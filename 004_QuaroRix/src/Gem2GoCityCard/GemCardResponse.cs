using System.Collections.Generic;

namespace QuaroRix.Gem2GoCityCard
{
    /// <summary>
    /// A customer found by the GemCard search (secure/customers/search), with the cards
    /// (identifications) the customer holds.
    /// </summary>
    public class GemCardResponse
    {
        public string id { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public GemCardName ageGroup { get; set; }
        public List<GemCardIdentification> identifications { get; set; }
        /// <summary>What the card's QR code shows: the code of the first card, the identifier the search takes.</summary>
        public string QRCode => identifications != null && identifications.Count > 0 ? identifications[0].idCode : null;
    }

    /// <summary>One card of a customer; the dates are kept as the text received.</summary>
    public class GemCardIdentification
    {
        public string id { get; set; }
        public long idNumber { get; set; }
        public string idCode { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public GemCardName type { get; set; }
    }

    /// <summary>A named value of the service, such as an age group or a card type.</summary>
    public class GemCardName
    {
        public string name { get; set; }
    }

    /// <summary>The customer's photo (secure/customers/{id}/picture), Base64 encoded.</summary>
    public class GemCardImage
    {
        public string image { get; set; }
    }
}
