/*
 * Holds the settings form's per-instance state for the other parts of the partial
 * FormInnstillinger class: flags, identifiers, lists and SmartCall request and response objects.
 */
using IdentityModel;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using Microsoft.Identity.Client;
using Microsoft.Web.WebView2.WinForms;
using System.Collections.Generic;
using System.Threading;
using System.Web.Security;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class FormInnstillinger : Form
    {
        #region Deklarering av variabler

        /// <summary>
        /// Being static, this captures SynchronizationContext.Current once, when the type is first
        /// initialized, so it holds the context of whichever thread first touches the class, or
        /// null if that thread had none.
        /// </summary>
        private static SynchronizationContext uiContext = SynchronizationContext.Current;

        private CustomApplicationContext _CustomApplicationContext;
        private bool restart = false;
        private bool restartMedConfigupdate = false;
        /// <summary>
        /// These strings start empty rather than null, so reading them before assignment yields ""
        /// instead of a null reference.
        /// </summary>
        private string mobilnr = "";
        private string mobilId = "";
        private string crmLimeId = "";
        private string crmLimeName = "";
        private bool LimeEpostEndret = false;
        private int crmValgConfigFile = 0;
        private List<int> comboBoxId = new List<int>();
        private List<string> mobilBrukereNummer = new List<string>();
        private List<string> mobilBrukereNavn = new List<string>();
        private SmartCall.OpenAPI openAPI;
        private SmartCall.createSessionRequest reqCS;
        private SmartCall.createSessionResponse resCS;

        #endregion
    }
}
