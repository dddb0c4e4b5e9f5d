using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        public class HSEngagementRootobject
        {
            public HSEngagement engagement { get; set; }
        }

        public class HSEngagement
        {
            public long id { get; set; }
        }

        public class SalesforceRootContacts
        {
            public List<SalesforceContact> records { get; set; }
        }

        public class SalesforceContact
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string AccountId { get; set; }
        }

        public class SalesforceRootAccounts
        {
            public List<SalesforceAccount> records { get; set; }
        }

        public class SalesforceAccount
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string ShippingStreet { get; set; }
            public string ShippingPostalCode { get; set; }
            public string ShippingCity { get; set; }
        }

        async Task<int> lookupCrmDatabaseHubspotAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            logg("lookupCrmDatabase:Hubspot");
            return 0;
        }
    }
}
