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

        int lookupCrmDatabaseLime(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext cac)
        {
            logg("lookupCrmDatabase:Lime");
            return 0;
        }
    }
}
