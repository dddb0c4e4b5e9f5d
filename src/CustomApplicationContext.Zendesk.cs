using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        public class ZendeskServiceUserRootobject
        {
            public int count { get; set; }
            public List<ZendeskServiceUser> results { get; set; }
        }

        async Task<int> lookupCrmDatabaseZendeskServiceAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            logg("lookupCrmDatabase:Zendesk");
            return 0;
        }

        async void zendeskOpprettSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            logg("zendeskOpprettSak " + trace);
        }

        async Task ZendeskSendMessageToAllClients(string message)
        {
            logg("ZendeskSendMessageToAllClients " + message);
        }
    }
}
