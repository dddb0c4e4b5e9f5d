using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        async Task<int> lookupCrmDatabaseSuperOfficeAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            logg("lookupCrmDatabase:SuperOffice");
            return 0;
        }
    }
}
