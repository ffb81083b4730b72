namespace Fenronix.CardReader.Results
{
    /// <summary>
    /// The data of a German health-insurance card (KVK) as the order-entry page receives it (as
    /// JSON). A failed read gives HasError and ErrorMessage and no data.
    /// </summary>
    public class Card
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public string ReaderName { get; set; }

        public string InsuranceName { get; set; }
        public string InsuranceNumber { get; set; }
        public string InsuranceRegion { get; set; }
        public string InsuredNumber { get; set; }
        public string InsuredStatus { get; set; }
        public string StatusSupplement { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string NameSuffix { get; set; }
        public string LastName { get; set; }
        /// <summary>ddMMyyyy as stored on the card</summary>
        public string DateOfBirth { get; set; }
        public string Street { get; set; }
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        /// <summary>MMyy as stored on the card</summary>
        public string ValidUntil { get; set; }
    }
}
