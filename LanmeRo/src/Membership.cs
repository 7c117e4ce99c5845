/*
 * Declares plain data classes whose property names, or JsonProperty attributes, match keys of a
 * JSON membership payload so Newtonsoft.Json can fill them. FirstTxn, LatestTxn and
 * RecentTransaction have identical members. They hold every transaction value, numbers and
 * timestamps included, as strings, with response left as an untyped object. Address maps
 * hyphenated keys that cannot be C# identifiers, MembershipError carries an ok flag, a numeric
 * code and a message, and Membership holds a username and password pair.
 */
using Newtonsoft.Json;

namespace LanmeRo
{
    public class Membership
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Property names are lower case with underscores so they bind to the JSON keys by name without
    /// attributes. Callers must convert amount, total, tax and date strings themselves.
    /// </summary>
    public class FirstTxn
    {
        public string membership { get; set; }
        public string member { get; set; }
        public string coupon { get; set; }
        public string subscription { get; set; }
        public string id { get; set; }
        public string amount { get; set; }
        public string total { get; set; }
        public string tax_amount { get; set; }
        public string tax_rate { get; set; }
        public string tax_desc { get; set; }
        public string tax_class { get; set; }
        public string trans_num { get; set; }
        public string status { get; set; }
        public string txn_type { get; set; }
        public string gateway { get; set; }
        public string prorated { get; set; }
        public string created_at { get; set; }
        public string expires_at { get; set; }
        public string corporate_account_id { get; set; }
        public string parent_transaction_id { get; set; }
        public string tax_compound { get; set; }
        public string tax_shipping { get; set; }
        /// <summary>
        /// Typed as object so a value of any JSON shape deserialises; Newtonsoft.Json stores nested
        /// content here as a token object rather than a typed class.
        /// </summary>
        public object response { get; set; }
    }

    public class LatestTxn
    {
        public string membership { get; set; }
        public string member { get; set; }
        public string coupon { get; set; }
        public string subscription { get; set; }
        public string id { get; set; }
        public string amount { get; set; }
        public string total { get; set; }
        public string tax_amount { get; set; }
        public string tax_rate { get; set; }
        public string tax_desc { get; set; }
        public string tax_class { get; set; }
        public string trans_num { get; set; }
        public string status { get; set; }
        public string txn_type { get; set; }
        public string gateway { get; set; }
        public string prorated { get; set; }
        public string created_at { get; set; }
        public string expires_at { get; set; }
        public string corporate_account_id { get; set; }
        public string parent_transaction_id { get; set; }
        public string tax_compound { get; set; }
        public string tax_shipping { get; set; }
        public object response { get; set; }
    }

    /// <summary>
    /// Each JsonProperty attribute binds a hyphenated key to a valid property name; without them
    /// these values would stay null after deserialisation.
    /// </summary>
    public class Address
    {
        [JsonProperty("mepr-address-one")]
        public string MeprAddressOne { get; set; }

        [JsonProperty("mepr-address-two")]
        public string MeprAddressTwo { get; set; }

        [JsonProperty("mepr-address-city")]
        public string MeprAddressCity { get; set; }

        [JsonProperty("mepr-address-state")]
        public string MeprAddressState { get; set; }

        [JsonProperty("mepr-address-zip")]
        public string MeprAddressZip { get; set; }

        [JsonProperty("mepr-address-country")]
        public string MeprAddressCountry { get; set; }
    }

    /// <summary>
    /// Has no members, so any JSON properties sent for it are dropped on deserialisation while the
    /// object itself is still created.
    /// </summary>
    public class Profile
    {
    }

    public class RecentTransaction
    {
        public string membership { get; set; }
        public string member { get; set; }
        public string coupon { get; set; }
        public string subscription { get; set; }
        public string id { get; set; }
        public string amount { get; set; }
        public string total { get; set; }
        public string tax_amount { get; set; }
        public string tax_rate { get; set; }
        public string tax_desc { get; set; }
        public string tax_class { get; set; }
        public string trans_num { get; set; }
        public string status { get; set; }
        public string txn_type { get; set; }
        public string gateway { get; set; }
        public string prorated { get; set; }
        public string created_at { get; set; }
        public string expires_at { get; set; }
        public string corporate_account_id { get; set; }
        public string parent_transaction_id { get; set; }
        public string tax_compound { get; set; }
        public string tax_shipping { get; set; }
        public object response { get; set; }
    }

    /// <summary>
    /// Unlike the string-typed transaction classes, ok and code are typed, so the JSON must carry
    /// values convertible to a boolean and an integer.
    /// </summary>
    public class MembershipError
    {
        public bool ok { get; set; }
        public int code { get; set; }
        public string msg { get; set; }
    }
}
