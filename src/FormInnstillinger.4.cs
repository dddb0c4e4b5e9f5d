using IdentityModel;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.WinForms;
using System.Threading;
using System.Web.Security;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class FormInnstillinger : Form
    {
        #region Deklarering av variabler

        private static SynchronizationContext uiContext = SynchronizationContext.Current;

        #endregion
    }
}
