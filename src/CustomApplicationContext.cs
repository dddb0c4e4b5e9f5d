/*
 * Holds the tray program's shared state as one partial ApplicationContext: call slots, CRM lookup
 * results, service credentials and tokens, forms, timers and Win32 imports, all kept as fields
 * that the class's other parts read and write. The constructor only hands off to a startup
 * routine, and C# runs every field initializer below before that call, so the timers, lists,
 * arrays and dates declared here already exist when startup begins. The update handler receives
 * the result of an AutoUpdater.NET check. It then offers or forces an install, downloads the
 * update and exits the application, or reports that no update exists or that the check failed. It
 * stays silent about those last two outcomes while autoUpdaterStartup is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Media;
using System.Collections;
using System.Net.Http;
using ZenneLin.ServiceReference1;
using System.Drawing;
using IO.Ably.Realtime;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Web;
using System.IdentityModel.Tokens;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        private CookieHandler cookieHandler;
        /// <summary>
        /// Status codes meant for iconStatus; the field itself starts at 0, which equals none of
        /// these three, so the first status assigned always differs from the initial value.
        /// </summary>
        private const int iconStatusOk = 1;
        private const int iconStatusErr = 2;
        private const int iconStatusBusy = 3;

        private HostManager hostManager;
        /// <summary>
        /// These arrays have no initializer and stay null until something allocates them, while
        /// annonseantall starts at 0; indexing any of them before allocation throws a
        /// NullReferenceException.
        /// </summary>
        private int[] annonseliste;
        private int[] annonseid;
        private string[] annonseurl;
        private string[] annonsenavn;
        private string[] annonsetlf;
        /// <summary>
        /// Declared without an instance, so it is null until assigned.
        /// </summary>
        private XmlSerializer serializer;
        /// <summary>
        /// Defaults to Point.Empty, that is (0,0), until a position is stored.
        /// </summary>
        public Point plassering;

        private void testprogram()
        {
        }

        /// <summary>
        /// Handles the result of an AutoUpdater.NET check in three branches: update available (ask,
        /// then download and exit), no update, or check error. The last two only show a message
        /// when autoUpdaterStartup is false, so a check made while that flag is true is silent
        /// unless there is something to install.
        /// </summary>
        private void AutoUpdaterOnCheckForUpdateEvent(AutoUpdaterDotNET.UpdateInfoEventArgs args)
        {
            if (args.Error == null)
            {
                if (args.IsUpdateAvailable)
                {
                    DialogResult dialogResult;
                    // When the update information marks the release as mandatory, only an OK
                    // button is offered. A message box with a single OK button also returns OK
                    // when closed with Esc or the close box, so a mandatory update always goes on
                    // to the download.
                    if (args.Mandatory.Value)
                    {
                        dialogResult =
                            MessageBox.Show(
                                $@"Det er en ny versjon {args.CurrentVersion} tilgjengelig. Du bruker versjon {args.InstalledVersion}. Dette er en påkrevet oppdatering. Press Ok for å oppdatere SmartCall.",
                                @"SmartCall oppdatering tilgjengelig",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // The optional case returns Yes or No; No skips the download entirely and
                        // the program keeps running on the installed version.
                        dialogResult =
                            MessageBox.Show(
                                $@"Det er en ny versjon {args.CurrentVersion} tilgjengelig. Du bruker versjon {args.InstalledVersion}. Ønsker du å oppdatere programmet nå?",
                                @"SmartCall oppdatering tilgjengelig",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Asterisk);
                    }

                    // Both results are accepted because the mandatory dialog can only return OK
                    // and the optional one returns Yes.
                    if (dialogResult.Equals(DialogResult.Yes) || dialogResult.Equals(DialogResult.OK))
                    {
                        try
                        {
                            // DownloadUpdate returns true when the update was downloaded and is
                            // ready to install. When it returns false, nothing more happens here
                            // and the program keeps running.
                            if (AutoUpdaterDotNET.AutoUpdater.DownloadUpdate(args))
                            {
                                // Set before Application.Exit so the flag is already true while
                                // forms close and exit handlers run.
                                autoUpdaterInstallert = true;
                                // Application.Exit closes the forms and ends the message loops,
                                // then returns here; the process ends once the main loop has
                                // unwound, not at this line.
                                Application.Exit();
                            }
                        }
                        catch (Exception exception)
                        {
                            // Any failure in the download is shown with the exception type name as
                            // the caption, and the program keeps running.
                            MessageBox.Show(exception.Message, exception.GetType().ToString(), MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // autoUpdaterStartup starts as true, so this "already latest version" notice
                    // appears only after the flag has been cleared.
                    if (!autoUpdaterStartup)
                    {
                        MessageBox.Show(@"Programmet er siste versjon, ingen oppdateringer tilgjengelig.",
                            @"Ingen SmartCall oppdatering tilgjengelig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                if (!autoUpdaterStartup)
                {
                    // A WebException means the update server could not be reached, so a fixed
                    // retry-later text is shown. Any other error shows its own message, with its
                    // type name as the caption.
                    if (args.Error is WebException)
                    {
                        MessageBox.Show(
                            @"Det er et problem med å få kontakt med oppdateringsserveren. Vennligst prøv oppdatering igjen på et senere tidspunkt",
                            @"SmartCall oppdateringssjekk feilet", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(args.Error.Message, args.Error.GetType().ToString(), MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        public bool NyTelenorMittMbn = true; // ny metode med rest kall til Telenor

        public int oppslagsvinduSekunder = 15;

        /// <summary>
        /// Both start as empty strings rather than null, so string comparisons and concatenation on
        /// them are safe before they are filled.
        /// </summary>
        string mbnTerminalId = "";
        string mbnUserId = "";
        /// <summary>
        /// Starts at 0, outside the iconStatusOk/Err/Busy range of 1 to 3.
        /// </summary>
        private int iconStatus = 0;

        // 1881 API
        public Api1881Resultat api1881resultat = new Api1881Resultat();
        /// <summary>
        /// Fields come in twins numbered 1 and 2, one set per conversation slot; every one starts
        /// as an empty string or false. A change to how one slot is filled or cleared must be
        /// mirrored for the other.
        /// </summary>
        public string MobilConversationId1Terminalid = "";
        public string MobilConversationId2Terminalid = "";
        public string MobilConversationId1Callid = "";
        public string MobilConversationId2Callid = "";
        string MobilConversationId1CallidB = "";
        string MobilConversationId2CallidB = "";
        string MobilConversationId1Nummer = "";
        string MobilConversationId2Nummer = "";
        bool conversationMobil1Etablert = false;
        bool conversationMobil2Etablert = false;
        bool conversationMobil1Outgoing = false;
        bool conversationMobil2Outgoing = false;
        bool conversationMobilMedEvents = false;
        bool conversationMobil1fraC2c = false;
        bool conversationMobil2fraC2c = false;
        public bool samtale1aktiv = false;
        public bool samtale2aktiv = false;
        /// <summary>
        /// Logging is on by default.
        /// </summary>
        bool medLogging = true;
        /* Aktive samtaler */
        string samtale1telefon = "";
        /// <summary>
        /// The samtale fields follow the same 1/2 twin pattern. The samtale9 pair holds only the
        /// CRM id and person values, with no phone, name or time fields.
        /// </summary>
        string samtale2telefon = "";
        public string samtale1navn = "";
        public string samtale2navn = "";
        string samtale1start = "";
        string samtale2start = "";
        string samtale1info = "";
        string samtale2info = "";
        public string samtale1crmId = "";
        public string samtale2crmId = "";
        string samtale9crmId = "";
        public string samtale1crmPerson = "";
        public string samtale2crmPerson = "";
        string samtale9crmPerson = "";

        // Telenor MBN
        public string pwkey = "<pw-key>";
        /// <summary>
        /// Unlike the neighbouring string fields, this one has no initializer and is null, not
        /// empty, until assigned; checks on it must handle null.
        /// </summary>
        string sessionId;
        /// <summary>
        /// Static, so a single value is shared by every instance of the class rather than kept per
        /// instance.
        /// </summary>
        private static bool mbnLoginOk;
        private WebClient clientActive;
        private int annonseantall = 0;
        private bool crmAktiv = false;
        public bool apiAktiv = false;
        /// <summary>
        /// DateTime.MinValue is earlier than any real time, so it compares as older than every
        /// timestamp taken at runtime.
        /// </summary>
        DateTime sisteping = DateTime.MinValue;

        /// <summary>
        /// Combines the roaming ApplicationData folder with a fixed relative subfolder. The
        /// trailing backslash lets a file name be appended by plain concatenation, for example
        /// ...\AppData\Roaming\&lt;subfolder&gt;\file.xml.
        /// </summary>
        public string appDataPath =
            Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                "Valtator\\SmartCall\\");
        /// <summary>
        /// Evaluated once when the context is constructed; Path.GetTempPath returns a path that
        /// already ends with a backslash.
        /// </summary>
        string tempPath = Path.GetTempPath();
        bool avsluttEllerOmstartWorking = false;

        public string txt1881tlfnummer = "";
        public string txt1881tekst2 = "";
        public string txt1881tekst3 = "";
        public string txt1881tekst4 = "";

        /// <summary>
        /// Three fixed arrays of 125 entries, indexed 0 to 124; index 125 throws
        /// IndexOutOfRangeException. The string arrays start with null elements, not empty strings,
        /// and the int array starts with zeros.
        /// </summary>
        public string[] crmInfofelter = new string[125];
        public string[] crmInfoId = new string[125];
        public int[] crmInfoLink = new int[125];

        // Plassering av samtalevindu mot PC_HOVEDLASTEN
        int manuellposisjonForVinduHor = 0;
        /// <summary>
        /// Both offsets start at 0.
        /// </summary>
        int manuellposisjonForVinduVert = 0;

        bool medPosJustering = false;
        bool flereTreff1881 = false;

        bool mobilnummerUgyldig = false;

        nint handle = sjekkForm.Handle;

        /// <summary>
        /// Windows Forms timers raise Tick on the UI thread, so handlers may touch forms directly.
        /// None runs until Start is called or Enabled is set, and Interval defaults to 100 ms until
        /// it is set.
        /// </summary>
        private System.Windows.Forms.Timer _timerSjekkLync = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerSjekkAPI = new System.Windows.Forms.Timer(); // For 1881 API i sky
        private System.Windows.Forms.Timer _timerKalender = new System.Windows.Forms.Timer();

        // For å sjekke når innkallingsknappen skal være aktiv eller ikke
        private System.Windows.Forms.Timer _timerApiLoginsReset = new System.Windows.Forms.Timer();

        // Api Logins Per Time. Resetter loginloop variabel
        private System.Windows.Forms.Timer _timerMbnOpptattStatus = new System.Windows.Forms.Timer();

        // MBN Opptatt status
        private System.Timers.Timer _timerLukkSamtalevindu;
        /// <summary>
        /// These two and the System.Timers.Timer above have no instances and stay null until
        /// created. The System.Timers.Timer raises Elapsed on a thread-pool thread, so any form
        /// access from its handler must go through Invoke or BeginInvoke.
        /// </summary>
        private System.Windows.Forms.Timer _timerKill;
        private System.Windows.Forms.Timer _timerCrmKeepAlive;
        /// <summary>
        /// Both are null until the status forms are created.
        /// </summary>
        private FormSamtalestatus infoForm1;
        private FormSamtalestatus infoForm2;

        bool timerLukkSamtalevinduAktiv = false;
        bool _timerSjekkAPIaktiv = false;

        /// <summary>
        /// All three are null until assigned. A Thread object can be started only once, so running
        /// the same work again needs a new Thread.
        /// </summary>
        private Thread Api_thread;
        private Thread c2c_thread;
        public Thread Api_thread_mobilstatusVindu;
        /// <summary>
        /// More UI-thread Windows Forms timers, instantiated here but idle until started.
        /// </summary>
        private System.Windows.Forms.Timer _timerAnnonser = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerMessage = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerPing = new System.Windows.Forms.Timer();

        // // Pinger Xnet
        private System.Windows.Forms.Timer _timerProgramstatus = new System.Windows.Forms.Timer();

        // // Oppslag fra databasen for å sjekke om programmet er godkjent
        private System.Windows.Forms.Timer _timerVisningslogg = new System.Windows.Forms.Timer();

        // Timer for å laste opp visningsloggen til databasen
        private System.Windows.Forms.Timer _timerAdsjekk = new System.Windows.Forms.Timer();

        // Sjekke Activedirectory for oppdatering av egenskaper
        private System.Windows.Forms.Timer _timerSjekkClickToCallOppdrag = new System.Windows.Forms.Timer();

        // Valtator call. Sjekker etter C2C oppdrag hvert sekund, istedenfor bruk av IPC Message
        private System.Windows.Forms.Timer _timerSjekkServertilgang = new System.Windows.Forms.Timer();

        // Hoved Timer for å sjekke tilgang til DK eller Valtator Call servere
        private System.Windows.Forms.Timer _timerAvsluttKill = new System.Windows.Forms.Timer();

        // Avslutt Timer for å sjekke tilgang til DK eller Valtator Call servere
        public string mbnNummerliste = "";
        /// <summary>
        /// Created empty rather than null, so Add, Count and foreach work from the start.
        /// </summary>
        private List<FormLimeNotat> FormLimeNotatListe = new List<FormLimeNotat>();
        public bool harSjekketLimeCompanyMobile = false;
        int sisteSamtaleCallResult = 0;
        string liskey = "";

        /// <summary>
        /// Form references start null. A form that has been closed after Show is disposed and
        /// throws ObjectDisposedException if shown again, so such a reference needs a new instance.
        /// </summary>
        public FormAnropsliste fAnropsliste;
        private FormInnstillinger f4;
        private FormAngiTelenorCredentials ftn;
        private FormProgramlisens f3;
        private FormAnnonseliste fannonseliste;
        private FormForhandler fForhandler;
        private FormSupport fSupport;
        private Form1881API f1881API;
        private FormSendMessage fSendMessage;
        private FormMobilstatus fMobilstatus;
        private FormMittMbn fMittMbn;
        public FormNyCrmKontakt fNyCrmKontakt;
        private FormVisTELprotokollInfo fTEL;

        /// <summary>
        /// COM objects from Outlook interop, null until obtained.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.NameSpace outlookNameSpace;
        private Microsoft.Office.Interop.Outlook.MAPIFolder inbox;

        /// <summary>
        /// Both are unnamed mutexes, so they are local to this process and are not owned when
        /// created. A Mutex has thread affinity: it must be released by the same thread that
        /// acquired it, or ReleaseMutex throws.
        /// </summary>
        public Mutex mutex = new Mutex();
        public Mutex unifonMutex = new Mutex();
        /// <summary>
        /// A non-generic Queue holds items as object and is not synchronized on its own, so access
        /// from several threads needs an external lock.
        /// </summary>
        public Queue unifonSisteEvents = new Queue();
        /// <summary>
        /// Initialized to the construction time, not to MinValue.
        /// </summary>
        DateTime unifonSisteEvent = DateTime.Now;
        /// <summary>
        /// Starts as an empty list.
        /// </summary>
        public List<string> mobilBrukereMedStatus = new List<string>();

        // Click To Call variabler
        private string[] c2ctekstera = new string[9];
        /// <summary>
        /// Three parallel arrays of 9 entries each, elements initially null; c2cteksterant starts
        /// at 0.
        /// </summary>
        private string[] c2cteksterb = new string[9];
        private string[] c2cteksterc = new string[9];
        private int c2cteksterant = 0;
        /// <summary>
        /// A single Random is created once, because on .NET Framework instances created in quick
        /// succession get the same time-based seed and produce identical sequences.
        /// </summary>
        private Random rnd = new Random();

        /// <summary>
        /// Null until a session is opened.
        /// </summary>
        public SuperOffice.SoSession mySoSession;
        private SuperOffice.SuperID.Client.Tokens.SuperIdToken _userToken;

        private string SOapplicationId = "<superoffice-application-id>";

        private string soKey = "";

        /// <summary>
        /// SoState has no initializer and is null; the online token fields start empty and the
        /// token time starts at MinValue.
        /// </summary>
        public string SoState;
        public bool SoLoginOk = false;
        public string SoOnlineCustomer = "";
        public bool soLoginJobber = false;
        private IdentityModel.OidcClient.OidcClient SoOnlineWebClient;

        public string SoOnlineAccessToken = "";
        public string SoOnlineRefreshToken = "";
        public DateTime SoOnlineAccessTokenTime = DateTime.MinValue;
        public SuperOffice.WebApi.WebApiOptions soOnlineConfig;

        public bool windows11 = false;
        public bool SoOnlineNyType = true;
        /// <summary>
        /// The crmId, crmNavn and crmFirma arrays each hold 20 empty strings, and crmPerson holds
        /// 20 false values, so indexes 0 to 19 line up across all four; crmAntallTreff starts at 0.
        /// </summary>
        public string[] crmId = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        public bool[] crmPerson = new bool[20];
        public string[] crmNavn = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        public string[] crmFirma = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        public int crmAntallTreff = 0;
        public int crmAssociate = 0;
        public bool crmVistLoginAdvarsel = false;
        public string CrmSodUrl = "";
        public string SoNetserverUrl = "";
        public bool crmMobilBesvart = false;
        /// <summary>
        /// Set to the construction time, unlike the other time fields in this class that start at
        /// MinValue.
        /// </summary>
        public DateTime crmSisteOppslagTid = DateTime.Now;
        public string sisteLimeHistoryId = "";
        public string sisteLimeHistoryJson = "";
        public string TeliaUserid = "";
        public string TeliaPassword = "";
        public int TeliaCustomerId = 0;
        public string sisteTeliaPhoneroCallId = "";
        private string c2cPipeName = "";
        private int pipeErrors = 0;
        /// <summary>
        /// Starts ten seconds before construction. For example, a context created at 12:00:00
        /// stores 11:59:50, so a check made at startup already sees ten seconds since the last
        /// click-to-call.
        /// </summary>
        private DateTime SisteClickToCall = DateTime.Now.AddSeconds(-10d);
        private string ClickToCallOppdrag = "";
        /// <summary>
        /// A single CookieContainer instance; cookies stored in it persist for the life of the
        /// context.
        /// </summary>
        private CookieContainer Cookies = new CookieContainer();
        private string PhoneroTeliaCustomerNumber = "";
        public string PhoneroTeliaCallerId = "";
        /// <summary>
        /// A host name without a scheme, so any URL built from it must add one.
        /// </summary>
        private string PhoneroTeliaUrl = "bedriftsnett-api.phonero.net";
        public bool forceRestartPhoneroConnectionPgaSessioExpired = false;
        private string UnifonExpires = "";
        public string UnifonAccessToken = "";
        public string UnifonRefreshToken = "";
        private string UnifonToken = "";
        public string unifonQueuelist = "";
        public bool unifonQueueAll = false;
        public string UnifonNavn = "";
        private int LSV = 0;
        public bool avsluttes = false;
        private int antlogin = 0;
        private int loginloop = 0;
        public bool stopperProgram = false;
        public bool stopperApi = false;
        private int _antallMobilsamtalerFraMobil = 0;
        private bool _brukerledigMobilMobil = true;
        private string _brukerhovednummer = "";
        private bool pstnOpptatt = false;
        public string pstnMobil10 = "";
        public string pstnMobil8 = "";
        public string pstnFast8 = "";
        /// <summary>
        /// Defaults to a non-empty placeholder word instead of "", so a not-empty check passes even
        /// before the real value is loaded.
        /// </summary>
        public string programUserId = "ukjent";
        public string maskinbrukernavn = "ukjent";
        public string apiUser = "";
        public string apiPw = "";
        public string mbnPersonNavn = "";
        public bool med1881pluss = false;
        public string crmVersjon = "";
        private string SOversion = "";
        public bool mbnNummeroppslag = false;
        public bool TeliaMobilstatus = false;
        public bool TeliaNummeroppslag = false;
        public bool mobilIntegrasjon = false;
        public bool clickToCallTastevalgAktivert = false;
        public bool clickToCallBekreft = false;
        public bool smsLagre = false;
        public bool TeliaVersjon = false;
        public bool TeliaRunning = false;
        public bool UnifonRunning = false;
        public bool UnifonVersjon = false;
        public bool TalkmoreVersjon = false;
        public bool xFullversjon = false;
        public bool annonseversjon = true;
        public bool MBNFullversjon = false;
        public bool MBNstandaloneVersjon = false;
        public bool TeliaFullversjon = false;
        public bool TeliastandaloneVersjon = false;
        public bool UnifonstandaloneVersjon = false;
        public bool TalkmorestandaloneVersjon = false;
        public bool MBNclickToCallVersjon = false;
        public bool TeliaClickToCallVersjon = false;
        public bool medteams = false;
        public bool fjernMBN = false;
        public bool visBegge1881sok = false;
        public bool fjern1881api = false;
        public bool utvidetLogging = false;
        public bool mottaEksterneMeldinger = false;
        public string adminKode = "";
        public string clickToCallKey = "";
        public string clickToCallKeyModifier = "";
        public int clickToCallType = 3;
        public string crmSoUser = "";
        public string crmSoPw = "";
        public bool crmSoSingleSignon = false;
        public string crmSoSingleSignonType = "";
        public bool useWindowsIdentity = false;
        public string smsUser = "";
        public string smsPw = "";
        public string mobilPw = "";
        public string mobilPwSjekk = "";
        public string programversjon = "0";
        public string programverMobil = "99";
        public bool medCrm = false;
        private bool deaktiver1881oppslag = false;
        public string supportUrl = "";
        public string forhandlerUrl = "";
        public string supportTlf = "";
        public string forhandlerTlf = "";
        public string supportMail = "";
        public string forhandlerMail = "";
        public string supportNavn = "";
        public string forhandlernavn = "";
        public string configPath = "";
        public string startupPath = "";
        public string outlookProfile = "";
        public int CrmOppslagTypeXX = 1;
        public bool CrmOppslagTypeWeburl = true;
        public bool CrmSoWebklient = true;
        public string CrmWebUrl = "http://www.1881.no/?query=<%>";
        public short CrmWebUrlAktiv = 0;
        public string CrmSoUrl1 = "";
        public string CrmSoUrl2 = "";
        public bool CrmSoMedServicemodul = false;
        public bool CrmSoFirmakort = false;
        public bool CrmSoPersonkort = false;
        public bool CrmSoService = false;
        public bool CrmSoNySak = false;
        public bool CrmSoNysamtale = false;
        public bool CrmSoVisKontakt = false;
        public short CrmSoNysamtaleUt = 3;
        public short CrmSoNysamtaleInn = 4;
        public bool CrmSoHentFirma = false;
        public bool CrmFjernPluss47 = false;
        public bool CrmFjernPlussUtland = false;
        public string DynamicsBrukernavn = "";
        public string DynamicsPassord = "";
        public string DynamicsAppId = "";
        public string DynamicsTenant = "";
        public string DynamicsOrganizationUri = "";
        public string GammelCrmDynamicsHistorikkInn = "";
        public string GammelCrmDynamicsHistorikkUt = "";
        public int CrmDynamicsTimeforing = 0;
        public int crmSakAutomatisk = 0;
        public bool CrmDynamicsLoggFirma = false;
        public bool CrmHistorikkAapne = true;
        public bool Legal365 = false;
        public bool ZendeskValbelor = false;
        public bool ZendeskTicketOpprettet = false;
        public string ZendeskValbelorNavn = "";
        public string ZendeskValbelorTlf = "";
        public string ZendeskValbelorTeam = "";
        public string HSclientId = "<hubspot-client-id>";
        public string HSclientSecret = "<hubspot-client-secret>";
        /// <summary>
        /// The three redirect URI fields in this class hold the identical value.
        /// </summary>
        public string HSredirectUri = "https://smartcall.example/SmartCallRest/Hubspot";
        public bool HSloginOk = false;
        public bool HSloginJobber = false;
        public string HSaccessToken = "";
        public string HSrefreshToken = "";
        /// <summary>
        /// Expiry starts at MinValue, which is earlier than any real expiry time.
        /// </summary>
        public DateTime HSexpires = DateTime.MinValue;
        public string HSportalId = "";
        public string HSuserId = "";
        public string HSuserUserId = "";
        public string HSuserName = "";
        public int CrmSamtalePerson = 0;
        private string GammelHShistorikkInn = "";
        private string GammelHShistorikkUt = "";
        public string CrmHubSpotClient = "https://app.hubspot.com";
        public bool ZendeskServiceLoginOk = false;
        public bool ZendeskServiceLoginJobber = false;
        public string ZendeskServiceAccessToken = "";
        private string ZendeskServiceRedirectUri = "https://smartcall.example/SmartCallRest/Hubspot";
        private string ZendeskServiceScopes = "read write";
        private string ZendeskServiceState = "";
        private string ZendeskServiceClientId = "<zendesk-client-id>";
        private string ZendeskServiceClientSecret = "<zendesk-client-secret>";
        public string ZendeskServiceUri = "";
        public bool CrmZdTicket = false;
        public bool SalesforceLoginOk = false;
        public bool SalesforceLoginJobber = false;
        public string SalesforceAccessToken = "";
        public string SalesforceRefreshtoken = "";
        private string SalesforceRedirectUri = "https://smartcall.example/SmartCallRest/Hubspot";
        private string SalesforceState = "";
        private string SalesforceClientId = "<salesforce-client-id>";
        private string SalesforceClientSecret = "<salesforce-client-secret>";
        public string SalesforceUri = "";
        /// <summary>
        /// Starts at MinValue, like the other expiry fields.
        /// </summary>
        public DateTime SalesforceExpires = DateTime.MinValue;
        public string SalesforcePersonAccountId = "";
        public string CrmLimeKey = "";
        public string CrmLimeApi = "";
        public string CrmLimeClient = "";
        public string CrmLimeEmail = "";
        public string CrmLimeName = "";
        public string CrmLimeId = "";
        public bool CrmLimePersonMobil = true;
        public bool CrmLimePersonFast = true;
        public bool CrmLimeFirmaMobil = true;
        public bool CrmLimeFirmaFast = true;
        public bool medPersonAdresse = false;
        public int CrmHistorikkInn = 0;
        public int CrmHistorikkUt = 0;
        public int crmIgnorerLikePersonFirmaTreff = 0;
        private string GammelCrmLimeHistorikkInn = "";
        private string GammelCrmLimeHistorikkUt = "";
        public int CrmFormatFast = 0;
        public int CrmFormatMobil = 0;
        public bool ikkeVisHjelpVindu = false;
        public bool ikkeVisTelProkollInfoVindu = false;
        public int CrmFormatLandskode = 0;
        public bool XrmLoginOk = false;
        public string xrmConnectionString = "";
        public string xrmBusinessUnitId = "";
        public string xrmAccessToken = "";
        /// <summary>
        /// Token time starts at MinValue.
        /// </summary>
        public DateTime xrmAccessTokenTime = DateTime.MinValue;
        public string xrmUserId = "";
        public string avant_hourtype = "";
        /// <summary>
        /// Hours are stored as a float, initially 0.
        /// </summary>
        public float avant_hours = 0f;
        public bool avant_hoursFixed = true;
        public string avant_nyesteSakHenvId = "";
        public bool avant_nyesteSakHenvErSak = true;
        public int avantIt_projectcount = 0;
        public bool avantOpprettetTimeManuelt = false;
        public string DynamicsUserMail = "";
        public bool spesialCrm = false;
        private string spesialCrmWeburl = "";
        public int CrmAutoOppslagsmodusInn = 5;
        public int CrmAutoOppslagsmodusUt = 5;
        private bool oppslagSisteSamtaleEkstern = false;
        private bool testoppslag = false;
        private bool crmOppslagUansettSisteTid = false;
        private bool testlagre = false;
        private bool utenc2c = false;
        private bool medCrmState = false;
        private bool mbnApiTest = false;
        private int timer_tick_count = 0;
        public string outlookversjon = "";
        /// <summary>
        /// Created unsignaled, so WaitOne blocks until Set is called, and it stays signaled after
        /// Set until Reset.
        /// </summary>
        private ManualResetEvent _manualEvent = new ManualResetEvent(false);

        /// <summary>
        /// No initializer, so null until the first lookup number is stored.
        /// </summary>
        public string crmSisteOppslagNr;

        /// <summary>
        /// Null until created.
        /// </summary>
        public HttpClient dynamicsClient;
        private DateTime sisteMessage = DateTime.MinValue;

        // For å kjøre et PhoneroTelia kall og websocket
        private RestSharp.RestClient PhoneroTeliaClient;
        private WebSocketSharp.WebSocket PhoneroTeliaWebSocket;

        // For å kjøre et unifon websocket
        public static HttpClientHandler handler;
        /// <summary>
        /// Static, so these clients and the cookie container are shared by all instances of the
        /// class. The socket URL uses wss, which is a TLS-encrypted WebSocket.
        /// </summary>
        public static HttpClient UnifonClient;
        public static CookieContainer UnifonCookieContainer;
        const string UnifonWSURL = "wss://bnapi.unifon.no/bn/ws";
        /// <summary>
        /// 10 * 1000 = 10000, used as a byte count per receive chunk.
        /// </summary>
        const int UnifonReceiveChunkSize = 10 * 1000;
        WebSocketSharp.WebSocket UnifonWebSocket;

        // Ably for MittMobilnett
        public IRealtimeChannel ablyChannel;
        /// <summary>
        /// Null until connected.
        /// </summary>
        public IO.Ably.AblyRealtime ably;
        public AblyMessageHandler ablyMessageHandler;

        private ZenneLin.ServiceReference1.Messages ms;
        string[] mbnTerminalliste;
        public string[] mbnNummerlisteNr;
        public string[] mbnNummerlisteNavn;

        // For å lese restmeldinger fra Innkalling fra Zendesk
        private HttpListener _ZendeskhttpListener;

        // For å sjekke Zendesk TOPdesk ticket
        public static HttpClient ZendeskServiceClient;
        /// <summary>
        /// Static and shared across instances, like the other static HttpClient fields.
        /// </summary>
        public static HttpClient SalesforceClient;

        // For lese og lagre til Dynamics og SharePoint
        public PowerApps.Samples.ServiceConfig xrmConfig;

        /// <summary>
        /// Null until created, unlike the lists above, so lookups before creation throw.
        /// </summary>
        private Dictionary<string, string> spesialCrmListe;

        FormSoOnlineLogin fsologin;

        // For oppslag på Wi <-> Mobil Nummer
        const int MOD_ALT = 0x1;
        /// <summary>
        /// Modifier bits for RegisterHotKey, combined with bitwise OR; for example, MOD_CONTROL |
        /// MOD_SHIFT = 0x6. WM_HOTKEY (0x312) is the message Windows posts to the registering
        /// window when the key combination is pressed.
        /// </summary>
        const int MOD_CONTROL = 0x2;
        const int MOD_SHIFT = 0x4;
        const int WM_HOTKEY = 0x312;

        /// <summary>
        /// Same value as WM_HOTKEY, exposed publicly.
        /// </summary>
        public const int WM_HOTKEY_MSG_ID = 0x312;

        NativeWindow HotKeyManager;
        /// <summary>
        /// RegisterHotKey returns false when the combination is already registered by any
        /// application. Each registration stays active until UnregisterHotKey is called with the
        /// same window handle and id.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool RegisterHotKey(nint hWnd, int id, int fsModifiers, int vk);
        [DllImport("user32.dll")]
        static extern bool UnregisterHotKey(nint hWnd, int id);

        // For å sette vinduet i forgrunnen
        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(nint hWnd);
        /// <summary>
        /// Returns the current foreground window handle. SetForegroundWindow above can be refused
        /// by Windows, returning false, when this process is not allowed to take focus.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern nint GetForegroundWindow();
        /// <summary>
        /// Synthesizes one keyboard event; a key press needs one call with dwFlags 0 for key down
        /// and another with the key-up flag.
        /// </summary>
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, UInt32 dwFlags, UInt32 dwExtraInfo);

        // For busylight
        private Busylight.KuandoSDK busylight;
        /// <summary>
        /// Both null until created.
        /// </summary>
        private Busylight.PulseSequence ps;

        /// <summary>
        /// Busylight use is off by default, with volume 0 and no blink or pulse.
        /// </summary>
        public bool busylightAktiver = false;
        public int busylightVolum = 0;
        public bool busylightBlinkRing = false;
        public bool busylightPulsOpptatt = false;
        public List<string> busyLightCallIdListe = new List<string>();
        private string sisteBusyLightClear = "";

        // Autoupdater
        private bool autoUpdaterStartup = true;
        /// <summary>
        /// Starts false and is set to true in the update handler after a successful download, just
        /// before exit.
        /// </summary>
        private bool autoUpdaterInstallert = false;

        // Telenor Rest webservice
        public bool TelenorMittMbn = false;
        public bool TelenorMittMbnAutomatisk = false;

        /// <summary>
        /// Both ports start at 0.
        /// </summary>
        public int TelenorRestPortnummer = 0;
        public int ProxyPortnummer = 0;
        bool ProxyLogg = false;

        /// <summary>
        /// Static, so one listener slot is shared across instances; it is null until created.
        /// </summary>
        static HttpListener TelenorRestListener = null;
        string TelenorCallQuery = "";
        string TelenorCallQueue = "";
        string TelenorCallDirection = "";
        bool TelenorCallActive = false;
        /// <summary>
        /// Has no initializer, so it holds default(DateTime), which is the same as MinValue.
        /// </summary>
        DateTime TelenorCallSiste;
        bool TelenorCallVinduAktivt = false;

        // Change topmost under Citrix
        const int GWL_EXSTYLE = (-20);
        /// <summary>
        /// GWL_EXSTYLE selects the extended window style for GetWindowLong. Testing that style with
        /// WS_EX_TOPMOST shows whether a window is topmost, and HWND_TOPMOST or HWND_NOTOPMOST
        /// passed to SetWindowPos sets or clears that state.
        /// </summary>
        const int WS_EX_TOPMOST = 0x00000008;
        const int HWND_TOPMOST = -1;
        const int HWND_NOTOPMOST = -2;
        const uint SWP_NOSIZE = 0x0001;
        const uint SWP_NOMOVE = 0x0002;
        /// <summary>
        /// 0x0001 | 0x0002 = 0x0003, so SetWindowPos ignores the position and size arguments and
        /// changes only the Z-order.
        /// </summary>
        const uint TOPMOST_FLAGS = SWP_NOMOVE | SWP_NOSIZE;

        /// <summary>
        /// Binds to the ANSI entry point. Because SetLastError is true, Marshal.GetLastWin32Error
        /// returns the failure code after a failed call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLongA", SetLastError = true)]
        static extern int GetWindowLong(nint hwnd, int nIndex);

        /// <summary>
        /// hWndInsertAfter is declared as int so the special values -1 and -2 can be passed
        /// directly.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetWindowPos(nint hWnd, int hWndInsertAfter,
            int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Raises the window to the top of the Z-order without changing which window has focus.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int BringWindowToTop(nint hwnd);

        /// <summary>
        /// Returns the capability selected by nIndex for the given device context.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetDeviceCaps(nint hDC, int nIndex);

        /// <summary>
        /// On success it returns 0, and the out pointer holds a native string that the caller must
        /// free with Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern int SHGetKnownFolderPath(ref Guid id, int flags, nint token, out nint path);

        #region Componentdefinisjon

        private IContainer components;
        /// <summary>
        /// A NotifyIcon stays in the tray until Visible is set to false or it is disposed;
        /// otherwise a stale icon can remain after exit.
        /// </summary>
        private NotifyIcon notifyIcon;

        #endregion


        /// <summary>
        /// By the time this body runs, every field initializer above has already executed, so the
        /// startup routine it calls sees created timers, lists and arrays.
        /// </summary>
        public CustomApplicationContext()
        {
            oppstartDel1Async();
        }
    }
}
