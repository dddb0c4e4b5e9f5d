using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        public class LimeType
        {
            public int id { get; set; }
            public string key { get; set; }
            public string text { get; set; }
        }

        public class LimeHistory
        {
            public int _id { get; set; }
            public int? person { get; set; }
            public int? company { get; set; }
            public int? coworker { get; set; }
            public string note { get; set; }
            public LimeType type { get; set; }
        }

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

        public class ZendeskServiceUserRootobject
        {
            public int count { get; set; }
            public List<ZendeskServiceUser> results { get; set; }
        }

        async Task<int> lookupCrmDatabaseDynamics(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag)
        {
            return await lookupCrmDatabaseDynamicsAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, this);
        }

        async Task<int> lookupCrmDatabaseDynamicsAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext cac)
        {
            logg("lookupCrmDatabase:Dynamics");
            return 0;
        }

        int lookupCrmDatabaseLime(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext cac)
        {
            logg("lookupCrmDatabase:Lime");
            return 0;
        }

        async Task<int> lookupCrmDatabaseSuperOfficeAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            logg("lookupCrmDatabase:SuperOffice");
            return 0;
        }

        async Task<int> lookupCrmDatabaseHubspotAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            logg("lookupCrmDatabase:Hubspot");
            return 0;
        }

        async Task<int> lookupCrmDatabaseZendeskServiceAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            logg("lookupCrmDatabase:Zendesk");
            return 0;
        }

        async void crmOpprettSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            logg("crmOpprettSak " + trace);
        }

        async void zendeskOpprettSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            logg("zendeskOpprettSak " + trace);
        }

        async Task ZendeskSendMessageToAllClients(string message)
        {
            logg("ZendeskSendMessageToAllClients " + message);
        }

        async Task<avantlegal_hourprice> avantlegal_timepris(string legalprojectId)
        {
            return new avantlegal_hourprice();
        }
    }
}
