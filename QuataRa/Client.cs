/*
 * JSON data contract for the client account that the server returns for this device: names in two
 * languages, contact details, license dates and flags. Install time is held as a nullable date
 * behind a string property. Two computed properties compare expiration_date with the local clock.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace QuataRa
{
    [DataContract]
    public class Client
    {
        [DataMember]
        public System.Guid secret_key { get; set; }
        [DataMember]
        public string first_name { get; set; }
        [DataMember]
        public string first_name_heb { get; set; }
        [DataMember]
        public string last_name { get; set; }
        [DataMember]
        public string last_name_heb { get; set; }
        [DataMember]
        public string title { get; set; }
        [DataMember]
        public string title_heb { get; set; }
        [DataMember]
        public string company { get; set; }
        [DataMember]
        public string company_heb { get; set; }
        [DataMember]
        public string email { get; set; }
        [DataMember]
        public string email_il { get; set; }
        [DataMember]
        public string webpage { get; set; }
        [DataMember]
        public string webpage_il { get; set; }
        [DataMember]
        public object logo  { get; set; }

        /// <summary>
        /// Backing value for install_time. The setter stores null for null or an empty string and
        /// otherwise uses DateTime.Parse, which throws on text it cannot read. The getter gives an
        /// empty string when no value is set.
        /// </summary>
        private Nullable<DateTime> _install_time;
        [DataMember]
        public string install_time
        {
            get
            {
                return _install_time.ToString();
            }
            set
            {
                if (""!=value && value!=null)
                    _install_time = DateTime.Parse(value);
                else
                    _install_time = null;
            }
        }
        [DataMember]
        public DateTime expiration_date { get; set; }
        [DataMember]
        public bool computer_active { get; set; }
        [DataMember]
        public string device_id { get; set; }
        [DataMember]
        public bool? is_israeli { get; set; }
        [DataMember]
        public bool premium { get; set; }
        [DataMember]
        public bool expired { get; set; }
        /// <summary>
        /// Partial days round up: 2.3 days left gives 3, half a day past expiry gives 0, and dates
        /// further past give negative numbers.
        /// </summary>
        public int daysLeftInTrial
        {
            get
            {
                return (int)Math.Ceiling((expiration_date - DateTime.Now).TotalDays);
            }
        }
        /// <summary>
        /// True within 14 days of expiry, and also after it.
        /// </summary>
        public bool licenseAboutToExpire
        {
            get
            {
                return daysLeftInTrial <= 14;
            }
        }
    }
}
