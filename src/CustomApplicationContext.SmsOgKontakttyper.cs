/*
 * Sends an SMS as a single HTTP GET and returns the service's reply text. It also declares plain
 * record classes with auto-properties for persons, companies and organizations. When the send
 * fails, the failure is logged and its message is returned in place of the reply, so callers
 * always receive a string. ZendeskServiceOrganization maps the JSON field domain_names to
 * DomainNames through a Newtonsoft attribute.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        // Sender SMS gjennom Telenor mobil (smapi), svaret er XML-teksten fra tjenesten
        public string SmsSendTelenor(string sender, string passord, string mottakere, string melding)
        {
            try
            {
                using (WebClient klient = new WebClient())
                {
                    // Decodes the reply as UTF-8 rather than with the WebClient default encoding.
                    klient.Encoding = Encoding.UTF8;
                    // Each value is escaped on its own, so spaces, & and = in the message cannot
                    // split the query; "Hei & takk" is sent as Hei%20%26%20takk.
                    return klient.DownloadString("https://telenormobil.no/smapi/3/sms?sender=" + Uri.EscapeDataString(sender) + "&password=" + Uri.EscapeDataString(passord)
                        + "&recipients=" + Uri.EscapeDataString(mottakere) + "&content=" + Uri.EscapeDataString(melding));
                }
            }
            catch (Exception ex)
            {
                logg("Exception Message (SmsSendTelenor): " + ex.Message);
                // The exception text comes back through the same string as a normal reply.
                return ex.Message;
            }
        }

        public class LimePerson
        {
            public int _id { get; set; }
            public string firstname { get; set; }
            public string lastname { get; set; }
            public string name { get; set; }
            public string phone { get; set; }
            public string mobilephone { get; set; }
            public string email { get; set; }
            /// <summary>
            /// Held as an int, the same type as LimeCompany._id.
            /// </summary>
            public int company { get; set; }
        }

        public partial class LimeCompany
        {
            public int _id { get; set; }
            public string name { get; set; }
            public string postaladdress1 { get; set; }
        }

        public class HSContactRoot
        {
            public string id { get; set; }
            public HSContactProperties properties { get; set; }
        }

        public class HSContactProperties
        {
            public string firstname { get; set; }
            public string lastname { get; set; }
        }

        public class HSCompanyRoot
        {
            public string id { get; set; }
            public HSCompanyProperties properties { get; set; }
        }

        public class HSCompanyProperties
        {
            public string name { get; set; }
        }

        public class ZendeskServiceOrganization
        {
            public string name { get; set; }
            [Newtonsoft.Json.JsonProperty("domain_names")]
            public List<string> DomainNames { get; set; }
            public string details { get; set; }
        }
    }
}
