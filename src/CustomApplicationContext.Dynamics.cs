using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        async Task<int> lookupCrmDatabaseDynamics(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag)
        {
            return await lookupCrmDatabaseDynamicsAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, this);
        }

        async Task<int> lookupCrmDatabaseDynamicsAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext cac)
        {
            logg("lookupCrmDatabase:Dynamics");
            return 0;
        }

        async void crmOpprettSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            logg("crmOpprettSak " + trace);
        }

        async Task<avantlegal_hourprice> avantlegal_timepris(string legalprojectId)
        {
            return new avantlegal_hourprice();
        }
    }
}
