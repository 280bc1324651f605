/*
 * Holds one dealer's details as plain settable properties. These cover the company and director,
 * street and postal addresses, phone, email and website, a numeric status ID, FSP number and
 * finance house, login name and password, and website choices. The class has no behavior and no
 * constructor logic.
 */
using System.Collections.Generic;

namespace PelvoDor.Objects
{
    public class Dealer
    {
        public string DealerName { get; set; }
        public string Director { get; set; }
        public string CompanyRegistration { get; set; }
        public string VAT { get; set; }
        public string StreetAddress1 { get; set; }
        public string StreetAddress2 { get; set; }
        public string StreetAddressPostalCode { get; set; }
        public string PostalAddress1 { get; set; }
        public string PostalAddress2 { get; set; }
        public string PostalAddressCode { get; set; }
        public string TelephoneNumber { get; set; }
        public string MobileNumber { get; set; }
        public string EmailAddress { get; set; }
        public int DealerShipStatusId { get; set; }
        public string FSPNumber { get; set; }
        public string FinanceHouse { get; set; }
        public string DealerUserName { get; set; }
        public string DealerPassword { get; set; }
        public string DealerWebsite { get; set; }
        /// <summary>
        /// The four boolean website flags and the websites list are separate properties. Nothing in
        /// this class keeps them in step.
        /// </summary>
        public bool EMWebsite { get; set; }
        public bool ZamWebsite { get; set; }
        public bool PremWebsite { get; set; }
        public bool Cars2Website { get; set; }
        public List<string> websites { get; set; }
    }
}
