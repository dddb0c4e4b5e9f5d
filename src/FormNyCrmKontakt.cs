/*
 * Prepares a Windows Forms dialog for registering a new CRM contact from a phone number, a name,
 * an address, a postal line and an organisation number. init clears every input and reads the CRM
 * variant and option flags from the shared CustomApplicationContext. It shows or hides fields per
 * variant, then either splits the name into a person's first and last name or, when an
 * organisation number is given, fills company fields and asks a remote search service for a web
 * address and e-mail. It then splits the postal line into postcode and place and applies
 * variant-specific setup. init stores the context that soOppstartAsync reads, so it must run
 * before soOppstartAsync.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using System.Net.Http.Headers;
using Microsoft.Web.WebView2.WinForms;
using SuperOffice;
using SuperOffice.CRM.Services;
using System.Security.Policy;
using IdentityModel;
using static System.Net.Mime.MediaTypeNames;
using System.Net.Http;
using Microsoft.Win32;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Remoting.Contexts;

namespace ZenneLin
{
    public partial class FormNyCrmKontakt : Form
    {
        /// <summary>
        /// Contact identifiers for the different CRM variants; each starts empty, as zero, an
        /// all-zero Guid from new Guid(), or an empty string.
        /// </summary>
        private int soContactId = 0;
        private Guid xrmContactId = new Guid();
        private int limeContactId = 0;
        private string HScontactId = "";
        private string HScontactName = "";
        private CustomApplicationContext _CustomApplicationContext;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxWeb;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxEpost;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxPadrSted;
        private System.Windows.Forms.TextBox textBoxPadrPnr;
        private System.Windows.Forms.TextBox textBoxPadr;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxBadrSted;
        private System.Windows.Forms.TextBox textBoxBadrPnr;
        private System.Windows.Forms.TextBox textBoxBadr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTelefon;
        private System.Windows.Forms.TextBox textBoxFirmanavn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBoxPersonEpost;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxPersonTelefon;
        private System.Windows.Forms.TextBox textBoxPersonetternavn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxPersonfornavn;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxOrgnummer;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButtonPersonUtenFirma;
        private System.Windows.Forms.RadioButton radioButtonPersonFirma;
        private System.Windows.Forms.RadioButton radioButtonPersoniFirma;
        private System.Windows.Forms.RadioButton radioButtonFirma;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TextBox textBoxSokFirma;
        private System.Windows.Forms.Label labelPersAdr2;
        private System.Windows.Forms.Label labelPersAdr1;
        private System.Windows.Forms.TextBox textBoxPersPoststed;
        private System.Windows.Forms.TextBox textBoxPersPostnr;
        private System.Windows.Forms.TextBox textBoxPersAdresse;
        private System.Windows.Forms.RadioButton radioButtonPersonAccount;
        /// <summary>
        /// Variant flags set by init from crmVersjon: "2" or "3" gives verSo, "4" verXrm, "5"
        /// verLime, "7" verHubspot, "8" verZendeskService and "10" verSalesforce, so at most one of
        /// these is true.
        /// </summary>
        private bool verSo = false;
        private bool verXrm = false;
        private bool verLime = false;
        private bool verHubspot = false;
        private bool verZendeskService = false;
        private bool verSalesforce = false;
        private bool verForbruker = false;
        /// <summary>
        /// Starts as true and is assigned only in soOppstartAsync, so every variant other than
        /// verSo keeps true.
        /// </summary>
        private bool okPersonAlene = true;
        private bool leggeTilNummer = false;
        private bool okLukk = true;
        private bool MedEkstraEgendefinertOrgnummer = false;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public  FormNyCrmKontakt(){InitializeComponent();}

        /// <summary>
        /// Being async void, init cannot be awaited, and any exception raised before or after its
        /// await is handled by its own catch. Fields set before the first await inside
        /// soOppstartAsync are already filled when control returns to the caller.
        /// </summary>
        public async void init(CustomApplicationContext cac, string nummer, string navn, string adresse, string poststed, string orgnummer)
        {
            // Records the last step reached so the catch block can log where a failure happened.
            // For example, "4" means the failure came after the name fields were filled, during
            // the remote search or the reading of its result.
            string teller = "1";
            try
            {
                CustomApplicationContext.logg("NyCrmKontakt: <" + nummer + "> <" + navn + "> <" + adresse + "> <" + poststed + "> <" + orgnummer + ">");
                teller = "2";
                // Clears every entry field first so values from an earlier use of the same form
                // instance do not carry over.
                textBoxFirmanavn.Text = ""; textBoxOrgnummer.Text = ""; textBoxTelefon.Text = "";
                textBoxBadr.Text = ""; textBoxBadrPnr.Text = ""; textBoxBadrSted.Text = "";
                textBoxPadr.Text = ""; textBoxPadrPnr.Text = ""; textBoxPadrSted.Text = "";
                textBoxEpost.Text = ""; textBoxWeb.Text = "";
                textBoxPersonfornavn.Text = ""; textBoxPersonetternavn.Text = "";
                textBoxPersonEpost.Text = ""; textBoxPersonTelefon.Text = "";
                textBoxPersAdresse.Text = ""; textBoxPersPostnr.Text = ""; textBoxPersPoststed.Text = "";
                // The text "Ingen treff" is treated as no name, so it never reaches the name
                // fields.
                if (navn == "Ingen treff") navn = "";
                _CustomApplicationContext = cac;
                verSo = (_CustomApplicationContext.crmVersjon == "2") || (_CustomApplicationContext.crmVersjon == "3");
                verXrm = (_CustomApplicationContext.crmVersjon == "4");
                verLime = (_CustomApplicationContext.crmVersjon == "5");
                verHubspot = (_CustomApplicationContext.crmVersjon == "7");
                verZendeskService = (_CustomApplicationContext.crmVersjon == "8");
                verSalesforce = (_CustomApplicationContext.crmVersjon == "10");
                verForbruker = (Program.lisensnummer == "0151");
                MedEkstraEgendefinertOrgnummer = (Program.lisensnummer == "0001");
                labelPersAdr1.Visible = _CustomApplicationContext.medPersonAdresse;
                labelPersAdr2.Visible = _CustomApplicationContext.medPersonAdresse;
                textBoxPersAdresse.Visible = _CustomApplicationContext.medPersonAdresse;
                textBoxPersPostnr.Visible = _CustomApplicationContext.medPersonAdresse;
                textBoxPersPoststed.Visible = _CustomApplicationContext.medPersonAdresse;
                // For crmVersjon "7", the postcode, place and company e-mail fields are hidden.
                // The organisation number field is shown only when MedEkstraEgendefinertOrgnummer
                // is true.
                if (_CustomApplicationContext.crmVersjon == "7")
                {
                    label4.Visible = false;
                    textBoxPadrPnr.Visible=false;
                    textBoxPadrSted.Visible=false;
                    label13.Visible=false;
                    textBoxEpost.Visible=false;
                    label16.Visible = MedEkstraEgendefinertOrgnummer;
                    textBoxOrgnummer.Visible = MedEkstraEgendefinertOrgnummer;
                }
                if (_CustomApplicationContext.crmVersjon == "10")
                {
                    label16.Visible = false;
                    textBoxOrgnummer.Visible = false;
                    // The person-account option is offered only when SalesforcePersonAccountId is
                    // non-empty.
                    radioButtonPersonAccount.Visible = (_CustomApplicationContext.SalesforcePersonAccountId != "");
                }
                teller = "3";
                CustomApplicationContext.logg("NyCrmKontakt status(3)" + textBoxPersonetternavn.Text);
                // An empty organisation number makes the caller a person. The name is split at its
                // last space, so "A B C" gives first name "A B" and last name "C". A name with no
                // space goes entirely into the last name.
                if (orgnummer == "")
                {
                    if (navn.LastIndexOf(" ") > -1)
                    {
                        textBoxPersonfornavn.Text = navn.Substring(0, navn.LastIndexOf(" "));
                        // The substring starts at the space itself, which Trim then removes.
                        textBoxPersonetternavn.Text = navn.Substring(navn.LastIndexOf(" "), navn.Length-navn.LastIndexOf(" ")).Trim();
                    }
                    else
                    {
                        textBoxPersonfornavn.Text = "";
                        textBoxPersonetternavn.Text = navn;
                    }
                    CustomApplicationContext.logg("NyCrmKontakt status(4)" + textBoxPersonetternavn.Text);
                    textBoxPersonTelefon.Text = nummer;
                    textBoxFirmanavn.Text = ""; textBoxOrgnummer.Text = ""; textBoxTelefon.Text = "";
                }
                else
                {
                    // With an organisation number, the same phone number fills both the company
                    // and the person phone fields.
                    textBoxTelefon.Text = nummer;
                    textBoxFirmanavn.Text = navn;
                    textBoxOrgnummer.Text = orgnummer;
                    textBoxPersonTelefon.Text = nummer;
                    teller = "4";
                    var oppringingsbinding = new System.ServiceModel.BasicHttpBinding();
                    // Both limits are raised to Int32.MaxValue so that a large search response is
                    // not rejected by the WCF default message size limit.
                    oppringingsbinding.MaxReceivedMessageSize = Int32.MaxValue;
                    oppringingsbinding.MaxBufferSize = Int32.MaxValue;
                    System.ServiceModel.EndpointAddress oppringingendpoint = new System.ServiceModel.EndpointAddress("http://service.example/service.svc");
                    ServiceReference1.Service1Client sok = new ServiceReference1.Service1Client(oppringingsbinding, oppringingendpoint);
                    string dato = DateTime.Now.ToString("yyyy-MM-dd HH':'mm':'ss");
                    byte[] slump = new byte[4];
                    using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider()) rng.GetBytes(slump);
                    // ToUInt32 modulo 8999 gives 0 to 8998, and adding 1000 gives 1000 to 9998, so
                    // the value always has four digits.
                    string tilfeldig = (1000 + (int)(BitConverter.ToUInt32(slump, 0) % 8999)).ToString();
                    // The request text joins the licence number, the random value, the current
                    // time and the user id, then passes through Program.Crypt before it is sent
                    // with the organisation number.
                    string melding = Program.Crypt(Program.lisensnummer + tilfeldig + dato + _CustomApplicationContext.programUserId, "YOUR_ENCRYPTION_KEY", true);
                    ServiceReference1.RootObject ms1881 = sok.sok1881tekst("YOUR_SERVICE_CLIENT_ID", melding, orgnummer);
                    // The client serves a single call. If sok1881tekst throws, Close is skipped
                    // and init's catch block handles the exception.
                    sok.Close();
                    // Only the first hit is used. Contact points whose Values is null are skipped
                    // entirely, even when their type is Email.
                    if ((ms1881.Hits.Count() > 0) && (ms1881.Hits[0].Company!=null))
                    {
                        if (ms1881.Hits[0].Company.ContactPoints != null)
                        {
                            for (int ind2 = 0; ind2 < ms1881.Hits[0].Company.ContactPoints.Count(); ind2++)
                            {
                                if (ms1881.Hits[0].Company.ContactPoints[ind2].Values != null)
                                {
                                    // The first Url point with no CapabilityTwitter or
                                    // CapabilityFacebook key fills the web field. A social Url
                                    // leaves the field empty so a later Url can still fill it.
                                    // Once the field is filled, later Url points reach the else
                                    // branch, which ignores them because their type is not Email.
                                    if (textBoxWeb.Text == "" && ms1881.Hits[0].Company.ContactPoints[ind2].Type == "Url")
                                    {
                                        bool facebook = false;
                                        for (int ind3 = 0; ind3 < ms1881.Hits[0].Company.ContactPoints[ind2].Values.Count(); ind3++)
                                        {
                                            if (ms1881.Hits[0].Company.ContactPoints[ind2].Values[ind3].Key == "CapabilityTwitter" || ms1881.Hits[0].Company.ContactPoints[ind2].Values[ind3].Key == "CapabilityFacebook")
                                                facebook = true;
                                        }
                                        if (!facebook)
                                            textBoxWeb.Text = ms1881.Hits[0].Company.ContactPoints[ind2].Value;
                                    }
                                    else
                                    {
                                        if (ms1881.Hits[0].Company.ContactPoints[ind2].Type == "Email")
                                        {
                                            // Only the first Email contact point is kept.
                                            if (textBoxEpost.Text == "")
                                                textBoxEpost.Text = ms1881.Hits[0].Company.ContactPoints[ind2].Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The address is applied in both branches, person and company.
                textBoxBadr.Text = adresse;
                CustomApplicationContext.logg("NyCrmKontakt status(5)" + textBoxPersonetternavn.Text);
                // A postal line whose first four characters are digits is split into postcode and
                // place. "0150 Oslo" gives "0150" and "Oslo", and "1234" gives "1234" with an
                // empty place. Lines of three characters or fewer, or lines not starting with four
                // digits, go entirely into the place field.
                if ((poststed.Length > 3) && (poststed.Substring(0, 4).All(char.IsDigit)))
                {
                    textBoxBadrPnr.Text = poststed.Substring(0, 4);
                    if (poststed.Length > 4)
                        textBoxBadrSted.Text = poststed.Substring(4, poststed.Length - 4).TrimStart();
                    else textBoxBadrSted.Text = "";
                }
                else
                {
                    textBoxBadrPnr.Text = "";
                    textBoxBadrSted.Text = poststed;
                }
                // The person address copies the company address, using the postcode and place
                // already split above.
                if (_CustomApplicationContext.medPersonAdresse)
                {
                    textBoxPersAdresse.Text = adresse;
                    textBoxPersPostnr.Text = textBoxBadrPnr.Text;
                    textBoxPersPoststed.Text = textBoxBadrSted.Text;
                }
                CustomApplicationContext.logg("NyCrmKontakt status(6)" + textBoxPersonetternavn.Text);
                teller = "5";
                // sjekkenabled runs here and again at the end, after the variant-specific changes
                // to visibility and radio buttons.
                sjekkenabled();

                teller = "6";
                CustomApplicationContext.logg("NyCrmKontakt status(7)" + textBoxPersonetternavn.Text);
                if (verSo)
                {
                    teller = "7";
                    // Awaited so that okPersonAlene holds the CRM preference before the remaining
                    // setup runs.
                    await soOppstartAsync();
                    teller = "8";
                }
                else if (verXrm)
                {
                    teller = "9";
                    // The Xrm variant renews its token if needed and hides radioButton5 and
                    // radioButton6.
                    _CustomApplicationContext.RenewTokenIfRequired();
                    teller = "10";
                    radioButton5.Visible = false;
                    radioButton6.Visible = false;
                }
                else if (verLime)
                {
                    // The Lime variant shows the company search box and disables button9.
                    textBoxSokFirma.Visible = true;
                    button9.Enabled = false;
                }
                // Without med1881pluss, the organisation number and business address are cleared.
                // This happens after the lookup, so any web address and e-mail it found are kept.
                if (!_CustomApplicationContext.med1881pluss)
                {
                    textBoxOrgnummer.Text = ""; textBoxBadr.Text = ""; textBoxBadrPnr.Text = ""; textBoxBadrSted.Text = "";
                }
                // With verForbruker, all four contact-type options are enabled and person without
                // company is selected.
                if (verForbruker)
                {
                    radioButtonFirma.Enabled = true;
                    radioButtonPersonFirma.Enabled = true;
                    radioButtonPersoniFirma.Enabled = true;
                    radioButtonPersonUtenFirma.Enabled = true;
                    radioButtonPersonUtenFirma.Checked = true;
                }
                CustomApplicationContext.logg("NyCrmKontakt status(8)");
                // For this licence number, a message is shown and button13 is disabled.
                if (Program.lisensnummer == "0152")
                {
                    MessageBox.Show("Denne funksjonen er deaktivert hos BRANEREN");
                    button13.Enabled = false;
                }
                sjekkenabled();
            }
            catch (Exception e)
            {
                // The step marker and the full exception are logged, and the user sees only a
                // generic message. The completion log line below runs whether or not an exception
                // occurred.
                CustomApplicationContext.logg("NyCrmKontakt Exception (" + teller + "):" + e);
                MessageBox.Show("Feil i opprettelse av kontakt. Vennligst kontakt Valtator/leverandør");
            }
            CustomApplicationContext.logg("NyCrmKontakt fullført " + textBoxPersonetternavn.Text);

        }

        /// <summary>
        /// Numbers starting with "00" or "+" are returned unchanged. Any other number gets "+47" in
        /// front, so "12345678" becomes "+4712345678" and an empty string becomes "+47".
        /// </summary>
        private string leggTilLandskode(string nr)
        {
            if (nr.StartsWith("00") || nr.StartsWith("+"))
                return nr;
            else
                return "+47" + nr;
        }

        /// <summary>
        /// Holds the context mutex for the whole session use, so no other holder of the same mutex
        /// resumes or suspends the shared SuperOffice session at the same time. The method always
        /// returns true; failures are only logged, and the mutex is released in finally.
        /// </summary>
        private async Task<bool> soOppstartAsync()
        {
            _CustomApplicationContext.mutex.WaitOne();
            try
            {
                using (_CustomApplicationContext.mySoSession)
                {
                    // A session is resumed from the saved SoState only when no identity is
                    // current. If resuming throws, a new login is made through nyCrmLoginAsync.
                    if (SoContext.CurrentIdentity != null)
                    {
                        // luxury! already logged in!
                    }
                    else
                    {
                        try
                        {
                            _CustomApplicationContext.mySoSession = SoSession.Continue(_CustomApplicationContext.SoState);
                        }
                        catch (Exception ee)
                        {
                            CustomApplicationContext.logg("NyCrmKontakt:" + ee.Message);
                            CustomApplicationContext.logg("NyCrmKontakt:Ingen kontakt med SO, ny login");
                            await _CustomApplicationContext.nyCrmLoginAsync();
                        }
                    }
                    using (PreferenceAgent agent = new PreferenceAgent())
                    {
                        Preference pref = new Preference();
                        pref = agent.GetPreferenceByName(
                            "Functions",
                            "MandatoryContactOnPerson",
                            SuperOffice.Data.PreferenceLevel.Undefined);
                        // okPersonAlene becomes true only when the raw preference value is exactly
                        // "0". Any other value, including an empty one, makes it false.
                        okPersonAlene = (pref.RawValue == "0");
                    }
                    // Suspending writes the session state back to SoState so the next call can
                    // resume it with SoSession.Continue.
                    _CustomApplicationContext.SoState = _CustomApplicationContext.mySoSession.Suspend();
                }
            }
            catch (Exception ee)
            {
                CustomApplicationContext.logg("NyCrmKontakt:" + ee.Message);
            }
            finally
            {
                _CustomApplicationContext.mutex.ReleaseMutex();
            }
            return true;
        }
    }
}
