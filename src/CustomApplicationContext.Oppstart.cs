/*
 * Runs the first stage of application startup: an optional update check, then loading every user
 * setting into fields of this context before handing over to oppstartDel2Async. The per-user
 * registry key is the store of record. When a settings INI file beside the executable is newer
 * than the last recorded import, its key:value lines are first written into that key. A second
 * pass then reads the key back into fields, applying defaults, range limits and migrations of
 * older value names. If the update check reports an installed update, the process is killed
 * instead. Any exception anywhere is logged, and the method returns true.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Busylight;


namespace ZenneLin {

    public partial class CustomApplicationContext : ApplicationContext {
        #region Oppstart del 2

        /// <summary>
        /// The only await is the final call to oppstartDel2Async, so everything before it runs
        /// synchronously on the calling thread. The returned true carries no status. Callers get
        /// the same value whether startup completed, the process was being killed for an update, or
        /// an exception was logged and the remaining steps were skipped.
        /// </summary>
        public async Task<bool> oppstartDel1Async()
        {

            // This try covers every step, including the awaited second stage. A failure at any
            // point skips all later steps, including the handover to oppstartDel2Async. Nothing is
            // rolled back: fields and registry values set before the failure keep their new
            // values.
            try {
                // Auto-update
                bool medOppdateringer = true;
                // Stays empty unless SoVersion is set. A non-empty value is prefixed with an
                // underscore further down, so SoVersion "8" becomes "_8" and is inserted before
                // ".xml" in the manifest name.
                string soVerUpdate = "";
                // CreateSubKey opens the per-user key writable, creating it first if it does not
                // exist yet. The same path is reopened later for the main settings pass.
                RegistryKey masterKey2 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                if (masterKey2 == null) { }
                else {
                    // Only the exact string "0" turns updates off. Values such as "1", "yes" or an
                    // empty string all leave updates on.
                    if (masterKey2.GetValue("AutoUpdate") != null)
                        medOppdateringer = masterKey2.GetValue("AutoUpdate").ToString() != "0";
                    else
                        masterKey2.SetValue("AutoUpdate", "1");
                    if (masterKey2.GetValue("SoVersion") != null) soVerUpdate = masterKey2.GetValue("SoVersion").ToString();
                }
                // The key is closed before the update check. The main settings pass later opens
                // its own handle on the same path.
                masterKey2.Close();
                // An empty SoVersion adds nothing, so the default manifest name is used.
                if (soVerUpdate != "") soVerUpdate = "_" + soVerUpdate;

                // Autoupdate start
                AutoUpdaterDotNET.AutoUpdater.CheckForUpdateEvent += AutoUpdaterOnCheckForUpdateEvent;
                // Synchronous mode makes Start complete its check before returning. Whatever the
                // check sets is then in place when autoUpdaterInstallert is tested a few lines
                // below.
                AutoUpdaterDotNET.AutoUpdater.Synchronous = true;
                if (medOppdateringer) {
                    // The manifest name carries the SoVersion suffix built above, so machines with
                    // different SoVersion values fetch different manifests. No check runs at all
                    // when AutoUpdate is "0".
                    AutoUpdaterDotNET.AutoUpdater.Start("https://www.vendor.example/filer/smartcall/SmartCallUpdater" + soVerUpdate + ".xml");
                }
                // Cleared once the startup check is over, whether or not Start was actually
                // called.
                autoUpdaterStartup = false;

                // Kjør update eller fortsett normal oppstart
                if (autoUpdaterInstallert) {
                    // Kill ends the process at once, without normal shutdown. The exit and power
                    // handlers are only attached in the else branch, so on this path none of them
                    // are attached or run.
                    Process.GetCurrentProcess().Kill();
                } else {
                    // Vis oppstartsvindu
                    sjekkForm.init(this, null, false, 0, "oppstart");

                    // Last config-innstillinger
                    for (int i = 0; i < 25; i++) {
                        // Both arrays must hold at least 25 slots. Each slot is set to an empty
                        // string so later code sees "" rather than null.
                        crmInfofelter[i] = "";
                        crmInfoId[i] = "";
                    }


                    // Only whether the file exists matters; its contents are never read.
                    useWindowsIdentity = File.Exists(Application.StartupPath + "\\WindowsIdentity.ini");

                    // Sjekk om vi kan logge til fil
                    Directory.CreateDirectory(appDataPath);
                    string loggfileTargetFileName = tempPath + "SmartCall.log";
                    if (File.Exists(loggfileTargetFileName)) {
                        // Seeds Loggsize with the current length in bytes of an existing log. If
                        // no log file exists, Loggsize keeps its earlier value.
                        Loggsize = new System.IO.FileInfo(loggfileTargetFileName).Length;
                    }

                    // The first log lines are written only after Loggsize has been seeded from the
                    // existing file.
                    logg("SmartCall starter, versjon " + Program.thisversion);
                    logg("SmartCall programkatalog: " + Application.StartupPath);
                    // Busylight
                    if (busylightAktiver) {
                        busylight = new KuandoSDK("SmartCall");
                        BusyLightLedig("setter ledig ved oppstart", "");
                        // Holds a red PulseSequence whose step values rise 3, 21, 36 to 50, then
                        // fall back through 36 and 21 to 10.
                        ps = new PulseSequence {Color = BusylightColor.Red, Step1 = 3, Step2 = 21, Step3 = 36, Step4 = 50, Step5 = 36, Step6 = 21, Step7 = 10};
                    }

                    // Nullstill annonseliste
                    annonseliste = new int[6];
                    annonseliste[0] = 0;
                    annonseliste[1] = 0;
                    annonseliste[2] = 0;
                    annonseliste[3] = 0;
                    annonseliste[4] = 0;
                    annonseliste[5] = 0;
                    annonseurl = new string[6];
                    annonseurl[0] = "";
                    annonseurl[1] = "";
                    annonseurl[2] = "";
                    annonseurl[3] = "";
                    annonseurl[4] = "";
                    annonseurl[5] = "";
                    annonsenavn = new string[6];
                    annonsenavn[0] = "";
                    annonsenavn[1] = "";
                    annonsenavn[2] = "";
                    annonsenavn[3] = "";
                    annonsenavn[4] = "";
                    annonsenavn[5] = "";
                    annonsetlf = new string[6];
                    annonsetlf[0] = "";
                    annonsetlf[1] = "";
                    annonsetlf[2] = "";
                    annonsetlf[3] = "";
                    annonsetlf[4] = "";
                    annonsetlf[5] = "";
                    annonseid = new int[6];
                    annonseid[0] = 0;
                    annonseid[1] = 0;
                    annonseid[2] = 0;
                    annonseid[3] = 0;
                    annonseid[4] = 0;
                    annonseid[5] = 0;



                    // Sjekk om riktig Outlookversjon er installert
                    string sjekkOutlookversjon = "14.0";
                    // Opened read-only and only under the Wow6432Node view. The InstallRoot subkey
                    // merely has to exist for the version to count as installed.
                    RegistryKey masterKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + sjekkOutlookversjon + "\\Outlook\\InstallRoot", false);
                    if (masterKey != null) {
                        logg("Outlook " + sjekkOutlookversjon + " 2010 installert");
                        masterKey.Close();
                        masterKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + sjekkOutlookversjon + "\\Outlook\\", false);
                        // Bitness is logged only when that value exists under the version's
                        // Outlook key.
                        if (masterKey.GetValue("Bitness") != null) logg("Versjon: " + masterKey.GetValue("Bitness") + Environment.NewLine);
                        masterKey.Close();
                        outlookversjon = sjekkOutlookversjon;
                    }

                    sjekkOutlookversjon = "15.0";
                    masterKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + sjekkOutlookversjon + "\\Outlook\\InstallRoot", false);
                    if (masterKey != null) {
                        logg("Outlook " + sjekkOutlookversjon + " 2013 installert");
                        masterKey.Close();
                        masterKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + sjekkOutlookversjon + "\\Outlook\\", false);
                        if (masterKey.GetValue("Bitness") != null) logg("Versjon: " + masterKey.GetValue("Bitness") + Environment.NewLine);
                        masterKey.Close();
                        outlookversjon = sjekkOutlookversjon;
                    }

                    // This is the last probe, so a 16.0 install takes precedence over the two
                    // earlier versions.
                    sjekkOutlookversjon = "16.0";
                    masterKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + sjekkOutlookversjon + "\\Outlook\\InstallRoot", false);
                    if (masterKey != null) {
                        logg("Outlook " + sjekkOutlookversjon + " 2016 installert");
                        masterKey.Close();
                        masterKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Office\\" + sjekkOutlookversjon + "\\Outlook\\", false);
                        if (masterKey.GetValue("Bitness") != null) logg("Versjon: " + masterKey.GetValue("Bitness") + Environment.NewLine);
                        masterKey.Close();
                        outlookversjon = sjekkOutlookversjon;
                    }

                    logg("Initierer meny");

                    // Initialiser meny
                    InitializeContext();

                    // Has its own try, so failing to read the DLL's version info only logs a
                    // message and startup continues.
                    try {
                        if (File.Exists(Application.StartupPath + "\\SOCORE.DLL")) {
                            // FileDescription or FileVersion can be null when the DLL has no
                            // version resource. String concatenation then simply inserts nothing.
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\SOCORE.DLL");

                            logg("SoCore.dll: " + myFileVersionInfo.FileDescription + " Version number: " + myFileVersionInfo.FileVersion);
                        }
                    }
                    catch (Exception) {
                        logg("Feil ved sjekk av SoCore.dll");
                    }

                    logg("Initierer applicationExit");
                    // Stopp telefonprogrammet ved exit
                    Application.ApplicationExit += OnApplicationExit;

                    logg("Initierer power events");
                    // Håndter standby
                    Microsoft.Win32.SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

                    logg("Initierer innstillinger");
                    // Sjekk innstillinger
                    logg("Initierer innstillinger1");
                    // This handle is used for every read and write from here until it is closed
                    // just before the second stage is awaited.
                    masterKey = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                    if (masterKey == null) logg("Initierer innstillinger2");
                    else {
                        logg("Initierer innstillinger3");
                        // Overwritten at every start with the current local time, in the machine's
                        // default date format.
                        masterKey.SetValue("Oppstart", DateTime.Now.ToString());
                        logg("Initierer innstillinger3a");
                        // When Logging is absent, medLogging keeps its earlier value. When
                        // present, only "1" turns it on and any other value turns it off.
                        if (masterKey.GetValue("Logging") == null) {
                            logg("Initierer innstillinger3a1");
                            logg("Initierer innstillinger3a2");
                        } else {
                            logg("Initierer innstillinger3a3");
                            medLogging = masterKey.GetValue("Logging").ToString() == "1";
                            logg("Initierer innstillinger3a4");
                        }

                        // Sjekk om det finnes en SmartCall innstillinger.ini fil her, og oppdater ved behov
                        if (File.Exists(Application.StartupPath + "\\SmartCall innstillinger.ini"))
                        {
                            // An exception here, such as an unreadable file or an unparsable
                            // stored timestamp, ends the import early. Values already written to
                            // the registry stay written, configImport is not updated, and the file
                            // is tried again at the next start.
                            try {
                                bool skalOppdatere = false;
                                // Sjekk dato/tid for import av ini fil
                                string configImport = lesRegistryStr(masterKey, "configImport");
                                // With no recorded import time, the file is always imported.
                                if (configImport == "") {
                                    skalOppdatere = true;
                                    logg("Importerer SmartCall innstillinger.ini");
                                }
                                else {
                                    DateTime filEndret = File.GetLastWriteTime(Application.StartupPath + "\\SmartCall innstillinger.ini");
                                    // configImport was written with DateTime.Now.ToString(), and
                                    // DateTime.Parse reads it back using the current culture.
                                    DateTime sisteImport = DateTime.Parse(configImport);
                                    // Strictly newer only. With a last import at 10:00, a file
                                    // written at 10:05 is imported, but one written exactly at
                                    // 10:00 is not.
                                    skalOppdatere = filEndret > sisteImport;
                                    if (skalOppdatere) logg("Importerer SmartCall innstillinger.ini, nyere fil finnes " + sisteImport.ToString()+" "+filEndret.ToString());
                                    else logg("Importerer ikke SmartCall innstillinger.ini, fil eldre enn siste import "+sisteImport.ToString()+" "+filEndret.ToString());
                                }
                                if (skalOppdatere) {
                                    // The using block closes the file even if a line throws
                                    // part-way through the import.
                                    using (StreamReader sr = new StreamReader(Application.StartupPath + "\\SmartCall innstillinger.ini")) {
                                        while (!sr.EndOfStream) {
                                            // The whole line is trimmed first. A line with no
                                            // colon, or with the colon as its first character, is
                                            // skipped, so blank lines and lines like ":x" do
                                            // nothing.
                                            string tmp = sr.ReadLine().Trim();
                                            int p = tmp.IndexOf(":");
                                            if (p > 0) {
                                                // Only the key is uppercased, so key matching
                                                // ignores case while the value keeps its case. Text
                                                // next to the colon is not trimmed: "Fastnummer : 5"
                                                // gives the key "FASTNUMMER ", which matches no
                                                // branch. The value is everything after the first
                                                // colon, so "a:b:c" yields the value "b:c".
                                                string felt = tmp.Substring(0, p).ToUpper();
                                                string verdi = tmp.Substring(p + 1, tmp.Length - p - 1);
                                                // Every pair is logged before matching, including
                                                // keys that match no branch below.
                                                logg("Import: " + felt + " " + verdi);
                                                // Each literal is uppercased at runtime with the
                                                // same culture as the key, so keys with letters such
                                                // as ø still match. For every flag key, only the
                                                // exact value "1" means true; "true" or "yes" is
                                                // stored as "0".
                                                if (felt == "mobilIntegrasjon".ToUpper()) {
                                                    mobilIntegrasjon = verdi == "1";
                                                    masterKey.SetValue("mobilIntegrasjon", mobilIntegrasjon?"1":"0");
                                                } else if (felt == "Mobilnummer".ToUpper()) {
                                                    // pstnMobil8 and pstnMobil10 are set only by this
                                                    // import in this method; the registry pass below
                                                    // does not read them back. The ten-digit form is
                                                    // "47" in front of the raw value, so "12345678"
                                                    // becomes "4712345678".
                                                    pstnMobil8 = verdi;
                                                    masterKey.SetValue("pstnMobil8", pstnMobil8);
                                                    pstnMobil10 = "47" + verdi;
                                                    masterKey.SetValue("pstnMobil10", pstnMobil10);
                                                } else if (felt == "Fastnummer".ToUpper()) {
                                                    pstnFast8 = verdi;
                                                    masterKey.SetValue("pstnFast8", pstnFast8);
                                                } else if (felt == "passordMobil".ToUpper()) {
                                                    // The field keeps pwCrypt of the INI text with
                                                    // false. The registry receives pwCrypt of that
                                                    // result with true. The registry pass later calls
                                                    // pwCrypt with false on the stored value, so both
                                                    // routes fill the field the same way.
                                                    mobilPw = Program.pwCrypt(verdi, pwkey, false);
                                                    masterKey.SetValue("mobilPw", Program.pwCrypt(mobilPw, pwkey, true));
                                                }
                                                else if (felt == "TelenorMittMbnAutomatisk".ToUpper())
                                                {
                                                    TelenorMittMbnAutomatisk = verdi == "1";
                                                    masterKey.SetValue("TelenorMittMbnAutomatisk", TelenorMittMbnAutomatisk?"1":"0");
                                                }
                                                else if (felt == "oppslagsvinduSekunder".ToUpper())
                                                {
                                                    // If parsing fails, TryParse sets the field to 0 and
                                                    // 0 is stored. If NyTelenorMittMbn is false, the
                                                    // registry pass then clamps that 0 to 30.
                                                    int.TryParse(verdi, out oppslagsvinduSekunder);
                                                    masterKey.SetValue("oppslagsvinduSekunder", oppslagsvinduSekunder);
                                                }
                                                else if (felt == "MBNkønummer".ToUpper())
                                                {
                                                    // Semicolons become line breaks, so "100;200" is
                                                    // stored as two lines. The registry pass repeats the
                                                    // same replacement before splitting the list.
                                                    mbnNummerliste = verdi.Replace(";", Environment.NewLine);
                                                    masterKey.SetValue("mbnNummerliste", mbnNummerliste);
                                                }
                                                else if (felt == "brukernavnSMS".ToUpper())
                                                {
                                                    smsUser = verdi;
                                                    masterKey.SetValue("smsUser", smsUser);
                                                }
                                                else if (felt == "passordSMS".ToUpper())
                                                {
                                                    smsPw = Program.pwCrypt(verdi, pwkey, false);
                                                    masterKey.SetValue("smsPw", Program.pwCrypt(smsPw, pwkey, true));
                                                }
                                                else if (felt == "LagreSMS".ToUpper())
                                                {
                                                    smsLagre = verdi == "1";
                                                    masterKey.SetValue("smsLagre", smsLagre?"1":"0");
                                                }
                                                else if (felt == "KlikkForRingeAktiv".ToUpper())
                                                {
                                                    clickToCallTastevalgAktivert = verdi == "1";
                                                    // The registry name is clickToCall, not the INI key
                                                    // name. The registry pass reads it back under that
                                                    // same name.
                                                    masterKey.SetValue("clickToCall", clickToCallTastevalgAktivert?"1":"0");
                                                }
                                                else if (felt == "KlikkForRingeBekreft".ToUpper())
                                                {
                                                    clickToCallBekreft = verdi == "1";
                                                    masterKey.SetValue("clickToCallBekreft", clickToCallBekreft?"1":"0");
                                                }
                                                else if (felt == "KlikkForRingeTast1".ToUpper())
                                                {
                                                    clickToCallKeyModifier = verdi;
                                                    masterKey.SetValue("clickToCallKeyModifier", clickToCallKeyModifier);
                                                }
                                                else if (felt == "KlikkForRingeTast2".ToUpper())
                                                {
                                                    clickToCallKey = verdi;
                                                    masterKey.SetValue("clickToCallKey", clickToCallKey);
                                                }
                                                else if (felt == "KlikkForRingeType".ToUpper())
                                                {
                                                    // Stored as an integer registry value rather than
                                                    // the "1"/"0" strings used for flags. A failed parse
                                                    // stores 0.
                                                    int.TryParse(verdi, out clickToCallType);
                                                    masterKey.SetValue("clickToCallType", clickToCallType);
                                                }
                                                else if (felt == "busylightAktiver".ToUpper())
                                                {
                                                    // Fjernet bruker kun kommando fra server
                                                    continue;
                                                }
                                                else if (felt == "busylightVolum".ToUpper())
                                                {
                                                    try
                                                    {
                                                        // Convert.ToInt32 throws on non-numeric text or
                                                        // overflow. The catch then sets the field to 0 and
                                                        // leaves the stored registry value unchanged.
                                                        busylightVolum = Convert.ToInt32(verdi);
                                                        masterKey.SetValue("busylightVolum", busylightVolum.ToString());
                                                    }
                                                    catch (Exception)
                                                    {
                                                        busylightVolum = 0;
                                                    }
                                                }
                                                else if (felt == "busylightBlinkRing".ToUpper())
                                                {
                                                    busylightBlinkRing = verdi == "1";
                                                    masterKey.SetValue("busylightBlinkRing",busylightBlinkRing?"1":"0");
                                                }
                                                else if (felt == "busylightPulsOpptatt".ToUpper())
                                                {
                                                    busylightPulsOpptatt = verdi == "1";
                                                    masterKey.SetValue("busylightPulsOpptatt", busylightPulsOpptatt?"1":"0");
                                                }
                                                else if (felt == "CrmOppslagTypeWeburl".ToUpper())
                                                {
                                                    CrmOppslagTypeWeburl = verdi == "1";
                                                    masterKey.SetValue("CrmOppslagTypeWeburl", CrmOppslagTypeWeburl?"1":"0");
                                                }
                                                else if (felt == "CrmWebUrl".ToUpper()) {
                                                    CrmWebUrl = verdi;
                                                    masterKey.SetValue("CrmWebUrl", CrmWebUrl);
                                                }
                                                else if (felt == "CrmWebUrlAktiv".ToUpper()) {
                                                    try {
                                                        // The value must fit a 16-bit signed range, -32768
                                                        // to 32767. "40000" or "abc" sets the field to 0 and
                                                        // leaves the registry unchanged.
                                                        CrmWebUrlAktiv = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmWebUrlAktiv", CrmWebUrlAktiv.ToString());
                                                    }
                                                    catch (Exception) {
                                                        CrmWebUrlAktiv = 0;
                                                    }
                                                }
                                                else if (felt == "CrmSoUrl1".ToUpper()) {
                                                    CrmSoUrl1 = verdi;
                                                    masterKey.SetValue("CrmSoUrl1", CrmSoUrl1);
                                                } else if (felt == "CrmSoUrl2".ToUpper()) {
                                                    CrmSoUrl2 = verdi;
                                                    masterKey.SetValue("CrmSoUrl2", CrmSoUrl2);
                                                } else if (felt == "CrmSoSingleSignon".ToUpper()) {
                                                    crmSoSingleSignon = verdi == "1";
                                                    masterKey.SetValue("crmSoSingleSignon", crmSoSingleSignon?"1":"0");
                                                }
                                                else if (felt == "CrmSoBrukernavn".ToUpper()) {
                                                    crmSoUser = verdi;
                                                    masterKey.SetValue("crmSoUser", crmSoUser);
                                                } else if (felt == "CrmSoPassord".ToUpper()) {
                                                    crmSoPw = Program.pwCrypt(verdi, pwkey, false);
                                                    masterKey.SetValue("crmSoPw", Program.pwCrypt(crmSoPw, pwkey, true));
                                                } else if (felt == "CrmOppslagKundekortWin".ToUpper()) {
                                                    // CrmOppslagKundekortWin and CrmOppslagKundekortWeb
                                                    // both write CrmOppslagTypeWeburl, so whichever
                                                    // appears later in the file wins. Any value other
                                                    // than "1" leaves the setting untouched.
                                                    if (verdi == "1") {
                                                        CrmOppslagTypeWeburl = false;
                                                        masterKey.SetValue("CrmOppslagTypeWeburl", CrmOppslagTypeWeburl?"1":"0");
                                                    }
                                                } else if (felt == "CrmOppslagKundekortWeb".ToUpper()) {
                                                    if (verdi == "1") {
                                                        CrmOppslagTypeWeburl = true;
                                                        masterKey.SetValue("CrmOppslagTypeWeburl", CrmOppslagTypeWeburl?"1":"0");
                                                    }
                                                } else if (felt == "CrmSoFirmakort".ToUpper()) {
                                                    CrmSoFirmakort = verdi == "1";
                                                    masterKey.SetValue("CrmSoFirmakort", CrmSoFirmakort?"1":"0");
                                                } else if (felt == "CrmSoPersonkort".ToUpper()) {
                                                    CrmSoPersonkort = verdi == "1";
                                                    masterKey.SetValue("CrmSoPersonkort", CrmSoPersonkort?"1":"0");
                                                } else if (felt == "CrmSoMedServicemodul".ToUpper()) {
                                                    CrmSoMedServicemodul = verdi == "1";
                                                    masterKey.SetValue("CrmSoMedServicemodul", CrmSoMedServicemodul?"1":"0");
                                                } else if (felt == "CrmSoService".ToUpper()) {
                                                    CrmSoService = verdi == "1";
                                                    masterKey.SetValue("CrmSoService", CrmSoService?"1":"0");
                                                } else if (felt == "CrmSoNySak".ToUpper()) {
                                                    CrmSoNySak = verdi == "1";
                                                    masterKey.SetValue("CrmSoNySak", CrmSoNySak?"1":"0");
                                                } else if (felt == "CrmSoNySamtale".ToUpper()) {
                                                    CrmSoNysamtale = verdi == "1";
                                                    masterKey.SetValue("CrmSoNysamtale", CrmSoNysamtale?"1":"0");
                                                } else if (felt == "CrmSoVisKontakt".ToUpper()) {
                                                    CrmSoVisKontakt = verdi == "1";
                                                    masterKey.SetValue("CrmSoVisKontakt", CrmSoVisKontakt?"1":"0");
                                                } else if (felt == "CrmSoNySamtaleUt".ToUpper()) {
                                                    try {
                                                        CrmSoNysamtaleUt = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmSoNysamtaleUt", CrmSoNysamtaleUt.ToString());
                                                    }
                                                    catch (Exception) {
                                                        // A failed conversion falls back to 3, the same
                                                        // default the registry pass applies when the stored
                                                        // value reads as 0.
                                                        CrmSoNysamtaleUt = 3;
                                                    }
                                                } else if (felt == "CrmSoNySamtaleInn".ToUpper()) {
                                                    try {
                                                        CrmSoNysamtaleInn = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmSoNysamtaleInn", CrmSoNysamtaleInn.ToString());
                                                    }
                                                    catch (Exception) {
                                                        // The fallback here is 4, matching the default the
                                                        // registry pass applies when the stored value is 0.
                                                        CrmSoNysamtaleInn = 4;
                                                    }
                                                } else if (felt == "CrmSoHentFirma".ToUpper()) {
                                                    CrmSoHentFirma = verdi == "1";
                                                    masterKey.SetValue("CrmSoHentFirma", CrmSoHentFirma?"1":"0");
                                                } else if (felt == "CrmFjernPluss47".ToUpper()) {
                                                    CrmFjernPluss47 = verdi == "1";
                                                    masterKey.SetValue("CrmFjernPluss47", CrmFjernPluss47?"1":"0");
                                                } else if (felt == "CrmFjernPlussUtland".ToUpper()) {
                                                    CrmFjernPlussUtland = verdi == "1";
                                                    masterKey.SetValue("CrmFjernPlussUtland", CrmFjernPlussUtland?"1":"0");
                                                } else if (felt == "DynamicsBrukernavn".ToUpper()) {
                                                    DynamicsBrukernavn = verdi;
                                                    masterKey.SetValue("DynamicsBrukernavn", DynamicsBrukernavn);
                                                } else if (felt == "DynamicsPassord".ToUpper()) {
                                                    DynamicsPassord = Program.pwCrypt(verdi, pwkey, false);
                                                    masterKey.SetValue("DynamicsPassord", Program.pwCrypt(DynamicsPassord, pwkey, true));
                                                } else if (felt == "DynamicsUserMail".ToUpper()) {
                                                    DynamicsUserMail = verdi;
                                                    masterKey.SetValue("DynamicsUserMail", DynamicsUserMail);
                                                    
                                                } else if (felt == "DynamicsAppId".ToUpper()) {
                                                    DynamicsAppId = verdi;
                                                    masterKey.SetValue("DynamicsAppId", DynamicsAppId);                                                    
                                                } else if (felt == "DynamicsTenant".ToUpper()) {
                                                    DynamicsTenant = verdi;
                                                    masterKey.SetValue("DynamicsTenant", DynamicsTenant);
                                                } else if (felt == "DynamicsOrganizationUri".ToUpper()) {
                                                    DynamicsOrganizationUri = verdi;
                                                    masterKey.SetValue("DynamicsOrganizationUri", DynamicsOrganizationUri);
                                                } else if (felt == "ZendeskServiceUri".ToUpper()) {
                                                    ZendeskServiceUri = verdi;
                                                    masterKey.SetValue("ZendeskServiceUri", ZendeskServiceUri);
                                                } else if (felt == "SalesforceUri".ToUpper()) {
                                                    SalesforceUri = verdi;
                                                    masterKey.SetValue("SalesforceUri", SalesforceUri);
                                                } else if (felt == "crmDynamicsHistorikkInn".ToUpper()) {
                                                    try {
                                                        // crmDynamicsHistorikkInn, HShistorikkInn,
                                                        // crmLimeHistorikkInn and crmHistorikkInn all write
                                                        // the same CrmHistorikkInn value, so the last of
                                                        // them in the file wins. A failed conversion changes
                                                        // neither the field nor the registry.
                                                        CrmHistorikkInn = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmHistorikkInn", CrmHistorikkInn.ToString());
                                                    }
                                                    catch (Exception) { }
                                                } else if (felt == "crmDynamicsHistorikkUt".ToUpper()) {
                                                    try {
                                                        // The Ut keys follow the same pattern: all four INI
                                                        // names end up in CrmHistorikkUt, and an invalid
                                                        // number is silently ignored.
                                                        CrmHistorikkUt = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmHistorikkUt", CrmHistorikkUt.ToString());
                                                    }
                                                    catch (Exception) { }
                                                } else if (felt == "crmIgnorerLikePersonFirmaTreff".ToUpper())
                                                {
                                                    try {
                                                        crmIgnorerLikePersonFirmaTreff = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("crmIgnorerLikePersonFirmaTreff", crmIgnorerLikePersonFirmaTreff.ToString());
                                                    }
                                                    catch (Exception) { }
                                                } else if (felt == "CrmZdTicket".ToUpper()) {
                                                    CrmZdTicket = verdi == "1";
                                                    masterKey.SetValue("CrmZdTicket", CrmZdTicket?"1":"0");
                                                } else if (felt == "crmDynamicsTimeføring".ToUpper()) {
                                                    try {
                                                        CrmDynamicsTimeforing = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmDynamicsTimeforing", CrmDynamicsTimeforing.ToString());
                                                    }
                                                    catch (Exception) {}
                                                } else if (felt == "crmSakAutomatisk".ToUpper()) {
                                                    try {
                                                        crmSakAutomatisk = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("crmSakAutomatisk", crmSakAutomatisk.ToString());
                                                    }
                                                    catch (Exception) {}
                                                } else if (felt == "crmDynamicsLoggFirma".ToUpper()) {
                                                    CrmDynamicsLoggFirma = verdi == "1";
                                                    masterKey.SetValue("CrmDynamicsLoggFirma", CrmDynamicsLoggFirma?"1":"0");
                                                } else if (felt == "crmHistorikkAapne".ToUpper())
                                                {
                                                    CrmHistorikkAapne = verdi == "1";
                                                    masterKey.SetValue("CrmHistorikkAapne", CrmHistorikkAapne?"1":"0");
                                                } else if (felt == "CrmSamtalePerson".ToUpper()) {
                                                    try {
                                                        CrmSamtalePerson = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmSamtalePerson", CrmSamtalePerson.ToString());
                                                    }
                                                    catch (Exception) { }
                                                }else if (felt == "HShistorikkInn".ToUpper()) {
                                                    try {
                                                        CrmHistorikkInn = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmHistorikkInn", CrmHistorikkInn.ToString());
                                                    }
                                                    catch (Exception) { }
                                                } else if (felt == "HShistorikkUt".ToUpper()) {
                                                    try {
                                                        CrmHistorikkUt = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmHistorikkUt", CrmHistorikkUt.ToString());
                                                    }
                                                    catch (Exception) { }
                                                }else if (felt == "UnifonQueuelist".ToUpper()) {
                                                    unifonQueuelist = verdi;
                                                    masterKey.SetValue("UnifonQueuelist", unifonQueuelist);
                                                } else if (felt == "UnifonQueueAll".ToUpper()) {
                                                    unifonQueueAll = verdi == "1";
                                                    masterKey.SetValue("UnifonQueueAll", unifonQueueAll?"1":"0");
                                                } else if (felt == "CrmLimeKey".ToUpper())
                                                {
                                                    CrmLimeKey = verdi;
                                                    masterKey.SetValue("CrmLimeKey", CrmLimeKey);
                                                }
                                                else if (felt == "CrmLimeApi".ToUpper()) {
                                                    CrmLimeApi = verdi;
                                                    masterKey.SetValue("CrmLimeApi", CrmLimeApi);
                                                } else if (felt == "CrmLimeClient".ToUpper()) {
                                                    CrmLimeClient = verdi;
                                                    masterKey.SetValue("CrmLimeClient", CrmLimeClient);
                                                } else if (felt == "crmLimeEmail".ToUpper()) {
                                                    CrmLimeEmail = verdi;
                                                    masterKey.SetValue("CrmLimeEmail", CrmLimeEmail);
                                                } else if (felt == "crmLimeHistorikkInn".ToUpper() || felt == "crmHistorikkInn".ToUpper()) {
                                                    try {
                                                        CrmHistorikkInn = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmHistorikkInn", CrmHistorikkInn.ToString());
                                                    }
                                                    catch (Exception) { }
                                                } else if (felt == "crmLimeHistorikkUt".ToUpper() || felt == "crmHistorikkUt".ToUpper()) {
                                                    try {
                                                        CrmHistorikkUt = Convert.ToInt16(verdi);
                                                        masterKey.SetValue("CrmHistorikkUt", CrmHistorikkUt.ToString());
                                                    }
                                                    catch (Exception) { }
                                                } else if (felt == "CrmLimePersonMobil".ToUpper()) {
                                                    CrmLimePersonMobil = verdi == "1";
                                                    masterKey.SetValue("CrmLimePersonMobil", CrmLimePersonMobil?"1":"0");
                                                } else if (felt == "CrmLimePersonFast".ToUpper()) {
                                                    CrmLimePersonFast = verdi == "1";
                                                    masterKey.SetValue("CrmLimePersonFast", CrmLimePersonFast?"1":"0");
                                                } else if (felt == "CrmLimeFirmaMobil".ToUpper()) {
                                                    CrmLimeFirmaMobil = verdi == "1";
                                                    masterKey.SetValue("CrmLimeFirmaMobil", CrmLimeFirmaMobil?"1":"0");
                                                } else if (felt == "CrmLimeFirmaFast".ToUpper()) {
                                                    CrmLimeFirmaFast = verdi == "1";
                                                    masterKey.SetValue("CrmLimeFirmaFast", CrmLimeFirmaFast?"1":"0");
                                                } else if (felt == "CrmFormatFast".ToUpper()) {
                                                    // A failed parse stores 0 rather than leaving the
                                                    // value missing. The registry pass then reads "0"
                                                    // successfully, so its -1 fallback applies only when
                                                    // the value is absent or non-numeric.
                                                    int.TryParse(verdi, out CrmFormatFast);
                                                    masterKey.SetValue("CrmFormatFast", CrmFormatFast);
                                                } else if (felt == "CrmFormatMobil".ToUpper()) {
                                                    int.TryParse(verdi, out CrmFormatMobil);
                                                    masterKey.SetValue("CrmFormatMobil", CrmFormatMobil);
                                                } else if (felt == "CrmFormatLandskode".ToUpper()) {
                                                    int.TryParse(verdi, out CrmFormatLandskode);
                                                    masterKey.SetValue("CrmFormatLandskode", CrmFormatLandskode);
                                                } else if (felt == "CrmAutoOppslagsmodusUt".ToUpper()) {
                                                    int.TryParse(verdi, out CrmAutoOppslagsmodusUt);
                                                    masterKey.SetValue("CrmAutoOppslagsmodusUt", CrmAutoOppslagsmodusUt);
                                                } else if (felt == "CrmAutoOppslagsmodusInn".ToUpper()) {
                                                    int.TryParse(verdi, out CrmAutoOppslagsmodusInn);
                                                    masterKey.SetValue("CrmAutoOppslagsmodusInn", CrmAutoOppslagsmodusInn);
                                                } else if (felt == "mottaEksterneMeldinger".ToUpper()) {
                                                    mottaEksterneMeldinger = verdi == "1";
                                                    masterKey.SetValue("mottaEksterneMeldinger", mottaEksterneMeldinger?"1":"0");
                                                } else if (felt == "adminKode".ToUpper()) {
                                                    adminKode = verdi;
                                                    masterKey.SetValue("adminKode", adminKode.ToString());
                                                } else if (felt == "ikkeVisHjelpVindu".ToUpper()) {
                                                    ikkeVisHjelpVindu = verdi == "1";
                                                    masterKey.SetValue("ikkeVisHjelpVindu", ikkeVisHjelpVindu?"1":"0");
                                                } else if (felt == "ikkeVisTelProtokollInfoVindu".ToUpper())
                                                {
                                                    // The registry name uses the spelling
                                                    // ikkeVisTelProkollInfoVindu, which differs from the
                                                    // INI key. The field of the same name is what the
                                                    // rest of the class uses.
                                                    ikkeVisTelProkollInfoVindu=verdi == "1";
                                                    masterKey.SetValue("ikkeVisTelProkollInfoVindu", ikkeVisTelProkollInfoVindu?"1":"0");
                                                }
                                            }
                                        }
                                        // Written only after every line has been processed. The
                                        // timestamp is the current time, not the file's, so a
                                        // later edit to the file gives it a newer write time and
                                        // triggers a new import.
                                        masterKey.SetValue("configImport", DateTime.Now.ToString());
                                    }
                                }
                            }
                            catch (Exception e) {
                                logg("Feil under import av ini fil:" + e.Message);
                            }
                        }


                        // From here the key is read back into fields. Values imported above take
                        // effect through this pass, which also supplies defaults for anything
                        // still missing.
                        logg("Initierer innstillinger3b");

                        apiUser = lesRegistryStr(masterKey, "apiUser");
                        logg("apiUser(1):" + apiUser);
                        // Stored credentials are passed through pwCrypt with false, the same call
                        // the import used to fill the field.
                        apiPw = Program.pwCrypt(lesRegistryStr(masterKey, "apiPw"), pwkey, false);
                        mottaEksterneMeldinger = lesRegistryBool(masterKey, "mottaEksterneMeldinger");
                        adminKode = lesRegistryStr(masterKey, "adminKode");
                        // When NyTelenorMittMbn is true, these three fields keep whatever they
                        // held before, including any value set by the import.
                        if (!NyTelenorMittMbn) {
                            TelenorMittMbnAutomatisk = lesRegistryBool(masterKey, "TelenorMittMbnAutomatisk");
                            int.TryParse(lesRegistryStr(masterKey, "oppslagsvinduSekunder"), out oppslagsvinduSekunder);
                            // Anything outside 1 to 1800 becomes 30. A missing value parses to 0
                            // and becomes 30, and 2000 also becomes 30.
                            if (oppslagsvinduSekunder < 1 || oppslagsvinduSekunder > 1800) oppslagsvinduSekunder = 30;
                            int.TryParse(lesRegistryStr(masterKey, "TelenorRestPortnummer"), out TelenorRestPortnummer);


                        }
                        // A missing or non-numeric port leaves ProxyPortnummer at 0.
                        int.TryParse(lesRegistryStr(masterKey, "ProxyPortnummer"), out ProxyPortnummer);
                        ProxyLogg = lesRegistryBool(masterKey, "ProxyLogg");

                        mobilIntegrasjon = lesRegistryBool(masterKey, "mobilIntegrasjon");
                        clickToCallTastevalgAktivert = lesRegistryBool(masterKey, "clickToCall");
                        clickToCallBekreft = lesRegistryBool(masterKey, "clickToCallBekreft");
                        clickToCallKey = lesRegistryStr(masterKey, "clickToCallKey");
                        clickToCallKeyModifier = lesRegistryStr(masterKey, "clickToCallKeyModifier");
                        // Without a stored type, the older clickToCallMedSkype flag chooses 3, and
                        // otherwise 0 is used. A stored value that is not a number also gives 0.
                        if (lesRegistryStr(masterKey, "clickToCallType") == "") {
                            if (lesRegistryBool(masterKey, "clickToCallMedSkype")) clickToCallType = 3;
                            else clickToCallType = 0;
                        }
                        else if (!int.TryParse(lesRegistryStr(masterKey, "clickToCallType"), out clickToCallType)) clickToCallType = 0;
                        try {
                            // Convert.ToInt32 throws on an empty or non-numeric string, so a
                            // missing volume ends up as 0 through the catch.
                            busylightVolum = Convert.ToInt32(lesRegistryStr(masterKey, "busylightVolum"));
                        }
                        catch (Exception) {
                            busylightVolum = 0;
                        }
                        busylightBlinkRing = lesRegistryBool(masterKey, "busylightBlinkRing");
                        busylightPulsOpptatt = lesRegistryBool(masterKey, "busylightPulsOpptatt");
                        crmSoSingleSignon = lesRegistryBool(masterKey, "crmSoSingleSignon");
                        crmSoSingleSignonType = lesRegistryStr(masterKey, "crmSoSingleSignonType");

                        crmSoUser = lesRegistryStr(masterKey, "crmSoUser");
                        crmSoPw = Program.pwCrypt(lesRegistryStr(masterKey, "crmSoPw"), pwkey, false);
                        smsUser = lesRegistryStr(masterKey, "smsUser");
                        smsPw = Program.pwCrypt(lesRegistryStr(masterKey, "smsPw"), pwkey, false);
                        mobilPw = Program.pwCrypt(lesRegistryStr(masterKey, "mobilPw"), pwkey, false);
                        mobilPwSjekk = lesRegistryStr(masterKey, "mobilPwSjekk");

                        smsLagre = lesRegistryBool(masterKey, "smsLagre");

                        // Inverted: annonseversjon is true unless statusvisninger is set.
                        annonseversjon = !lesRegistryBool(masterKey, "statusvisninger");
                        fjernMBN = lesRegistryBool(masterKey, "fjernMBN");
                        visBegge1881sok = lesRegistryBool(masterKey, "visBegge1881sok");
                        fjern1881api = lesRegistryBool(masterKey, "fjern1881api");
                        deaktiver1881oppslag = lesRegistryBool(masterKey, "deaktiver1881oppslag");
                        testoppslag = lesRegistryBool(masterKey, "testoppslag");
                        crmOppslagUansettSisteTid = lesRegistryBool(masterKey, "crmOppslagUansettSisteTid");
                        testlagre = lesRegistryBool(masterKey, "testlagre");
                        ikkeLagreLime = lesRegistryBool(masterKey, "ikkeLagreLime");
                        deaktiverTelenorMbnUtgaendeOppslag = lesRegistryBool(masterKey, "deaktiverTelenorMbnUtgaendeOppslag");
                        utenc2c = lesRegistryBool(masterKey, "utenc2c");
                        mbnApiTest = lesRegistryBool(masterKey, "mbnApiTest");

                        c2cPipeName = lesRegistryStr(masterKey, "c2cPipeName");
                        // The pipe name is created once per user from "SmartCall-ID-" plus the
                        // number from rnd.Next with bounds 10000000 and 99999999. It is stored at
                        // once, so later starts reuse the same name.
                        if (c2cPipeName == "") {
                            c2cPipeName = "SmartCall-ID-" + rnd.Next(10000000, 99999999);
                            masterKey.SetValue("c2cPipeName", c2cPipeName);
                        }

                        // Copies the older oppslagURL into CrmWebUrl only when CrmWebUrl does not
                        // exist yet, and never overwrites it. Because this runs before CrmWebUrl
                        // is read further down, the migrated value is used at this start.
                        if (masterKey.GetValue("oppslagURL") != null && masterKey.GetValue("CrmWebUrl") == null) masterKey.SetValue("CrmWebUrl", masterKey.GetValue("oppslagURL").ToString());
                        // An older oppslagValg becomes the incoming lookup mode, and the outgoing
                        // mode is set to "5". This happens only while the new incoming value is
                        // absent, and before both modes are read further down.
                        if (masterKey.GetValue("oppslagValg") != null && masterKey.GetValue("CrmAutoOppslagsmodusInn") == null) {
                            masterKey.SetValue("CrmAutoOppslagsmodusUt", "5");
                            masterKey.SetValue("CrmAutoOppslagsmodusInn", masterKey.GetValue("oppslagValg").ToString());
                        }

                        // Windows versjon
                        try {
                            logg("Henter Windows versjon");
                            // ComputerInfo comes from the Microsoft.VisualBasic library. windows11
                            // is true only when its full OS name contains the exact text "Windows
                            // 11".
                            String wtemp = new Microsoft.VisualBasic.Devices.ComputerInfo().OSFullName;
                            logg("Windows version:" + wtemp);
                            windows11 = wtemp.Contains("Windows 11");
                        }
                        catch (Exception ex) {
                            // If the OS name cannot be read, windows11 is false, which disables
                            // the automatic vertical adjustment below.
                            windows11 = false;
                            logg("Exception ved sjekk av Windows versjon: " + ex.Message);
                            logg("StackTrace: " + ex.StackTrace);
                            logg("Source: " + ex.Source);
                            if (ex.InnerException != null) {
                                logg("InnerException Message: " + ex.InnerException.Message);
                            }
                        }


                        // Hent vindusposisjon
                        string tmpposHor = lesRegistryStr(masterKey, "posisjonX");
                        string tmpposVert = lesRegistryStr(masterKey, "posisjonY");
                        // Relative mode needs a sign and at least one more character in either
                        // value. "+20" or "-5" qualifies, while "-" alone or "20" does not.
                        medPosJustering = (tmpposHor.Length > 1 && (tmpposHor.Substring(0, 1) == "+" || tmpposHor.Substring(0, 1) == "-")) || (tmpposVert.Length > 1 && (tmpposVert.Substring(0, 1) == "+" || tmpposVert.Substring(0, 1) == "-"));
                            if (!medPosJustering && windows11)
                            {
                                logg("Windows 11 posisjonsjustering av oppslagsvinduet");
                                // Only the local string changes; medPosJustering stays false. The
                                // else branch then parses "-10" into manuellposisjonForVinduVert,
                                // and that value is not logged because it is not above 0.
                                tmpposVert = "-10";
                            }
                        logg("tmpposHor " + tmpposHor);
                        logg("tmpposVert " + tmpposVert);
                        if (medPosJustering) {
                            logg("MedPosJustering");
                            // Only the signed value or values are parsed. With X "+15" and Y
                            // "200", the horizontal offset becomes 15 while the vertical field
                            // keeps its earlier value.
                            if(tmpposHor.Length > 1 && (tmpposHor.Substring(0, 1) == "+" || tmpposHor.Substring(0, 1) == "-"))  int.TryParse(tmpposHor, out manuellposisjonForVinduHor);
                            if (tmpposVert.Length > 1 && (tmpposVert.Substring(0, 1) == "+" || tmpposVert.Substring(0, 1) == "-"))  int.TryParse(tmpposVert, out manuellposisjonForVinduVert);
                            if (manuellposisjonForVinduHor != 0 || manuellposisjonForVinduVert != 0) {
                                logg("Vindusposisjon justering horisontalt: " + manuellposisjonForVinduHor.ToString());
                                logg("Vindusposisjon justering vertikalt: " + manuellposisjonForVinduVert.ToString());
                            } else logg("MedPosJustering ugyldig");
                        } else {
                            // Absolute mode. TryParse sets 0 for an empty or non-numeric value,
                            // and only positive results are logged.
                            int.TryParse(tmpposHor, out manuellposisjonForVinduHor);
                            int.TryParse(tmpposVert, out manuellposisjonForVinduVert);
                            if (manuellposisjonForVinduHor > 0 ||
                                manuellposisjonForVinduVert > 0) {
                                logg("Vindusposisjon horisontalt: " + manuellposisjonForVinduHor.ToString());
                                logg("Vindusposisjon vertikalt: " + manuellposisjonForVinduVert.ToString());
                            }
                        }
                        CrmWebUrl = lesRegistryStr(masterKey, "CrmWebUrl");
                        // An empty value falls back to a built-in lookup URL template that
                        // contains the <%> placeholder.
                        if (CrmWebUrl == "") CrmWebUrl = "http://www.1881.no/?query=<%>";
                        short.TryParse(lesRegistryStr(masterKey, "CrmWebUrlAktiv"), out CrmWebUrlAktiv);
                        CrmSoUrl1 = lesRegistryStr(masterKey, "CrmSoUrl1");
                        // Makes sure the URL ends with "/", so "x/y" becomes "x/y/". An empty
                        // value stays empty.
                        if (CrmSoUrl1.Length > 0 && CrmSoUrl1.Substring(CrmSoUrl1.Length - 1, 1) != "/") CrmSoUrl1 += "/";
                        CrmSoUrl2 = lesRegistryStr(masterKey, "CrmSoUrl2");
                        CrmSoFirmakort = lesRegistryBool(masterKey, "CrmSoFirmakort");
                        CrmSoPersonkort = lesRegistryBool(masterKey, "CrmSoPersonkort");
                        CrmSoMedServicemodul = lesRegistryBool(masterKey, "CrmSoMedServicemodul");
                        CrmSoService = lesRegistryBool(masterKey, "CrmSoService");
                        CrmSoNySak = lesRegistryBool(masterKey, "CrmSoNySak");
                        CrmSoNysamtale = lesRegistryBool(masterKey, "CrmSoNysamtale");
                        CrmSoVisKontakt = lesRegistryBool(masterKey, "CrmSoVisKontakt");
                        
                        // A failed parse gives 0, which the CRM setup lines below replace with 3
                        // and 4.
                        short.TryParse(lesRegistryStr(masterKey, "CrmSoNysamtaleUt"), out CrmSoNysamtaleUt);
                        short.TryParse(lesRegistryStr(masterKey, "CrmSoNysamtaleInn"), out CrmSoNysamtaleInn);

                        CrmSoHentFirma = lesRegistryBool(masterKey, "CrmSoHentFirma");
                        CrmFjernPluss47 = lesRegistryBool(masterKey, "CrmFjernPluss47");
                        CrmFjernPlussUtland = lesRegistryBool(masterKey, "CrmFjernPlussUtland");
                        CrmOppslagTypeWeburl = lesRegistryBool(masterKey, "CrmOppslagTypeWeburl");
                        UnifonExpires = lesRegistryStr(masterKey, "UnifonExpires");
                        UnifonAccessToken = lesRegistryStr(masterKey, "UnifonAccessToken");
                        UnifonRefreshToken = lesRegistryStr(masterKey, "UnifonRefreshToken");
                        UnifonToken = lesRegistryStr(masterKey, "UnifonToken");
                        UnifonNavn = lesRegistryStr(masterKey, "UnifonNavn");
                        // The So* session values are loaded only when testlagre is set. Otherwise
                        // SoState is cleared to an empty string.
                        if (testlagre) {
                            crmSoUser = lesRegistryStr(masterKey, "crmSoUser");
                            SoOnlineCustomer = lesRegistryStr(masterKey, "SoOnlineCustomer");
                            CrmSodUrl = lesRegistryStr(masterKey, "SoOnlineWebUrl");
                            SoState = lesRegistryStr(masterKey, "SoState");
                            SoNetserverUrl = lesRegistryStr(masterKey, "SoNetserverUrl");
                        } else SoState = "";

                        // CRM Oppsett
                        if (CrmSoNysamtaleUt == 0) CrmSoNysamtaleUt = 3;
                        if (CrmSoNysamtaleInn == 0) CrmSoNysamtaleInn = 4;
                        int tmpPl = 0;
                        // These values are separate from posisjonX/posisjonY. A missing or
                        // non-numeric value gives 0.
                        Int32.TryParse(lesRegistryStr(masterKey, "plasseringY"), out tmpPl);
                        plassering.Y = tmpPl;
                        tmpPl = 0;
                        Int32.TryParse(lesRegistryStr(masterKey, "plasseringX"), out tmpPl);
                        plassering.X = tmpPl;

                        // IP adresseendring sjekk hvis maskinen står i adresserangen klarer sjekken ikke IPv6, kun IPv4:
                        if (Program.lisensnummer == "0280") {
                            // The range literal is cut at its asterisk, leaving only the text
                            // before it as a prefix to compare against.
                            string ipRangeOffice = "192.168.248.*";
                            logg("ipRangeOffice:" + ipRangeOffice);
                            if (ipRangeOffice.IndexOf("*") > 0) {
                                ipRangeOffice = ipRangeOffice.Substring(0, ipRangeOffice.IndexOf("*"));
                                logg("ipRangeOffice:" + ipRangeOffice);
                            }
                            bool atOffice = false;
                            IPHostEntry host;
                            // A DNS failure here is caught only by the outer catch, so the rest of
                            // this method, including the second stage, is skipped.
                            host = Dns.GetHostEntry(Dns.GetHostName());
                            foreach (IPAddress ip in host.AddressList) {

                                // The length check keeps Substring from throwing on shorter
                                // address strings. An address matches when its text starts with
                                // the prefix.
                                if (ip.ToString().Length >= ipRangeOffice.Length && ip.ToString().Substring(0, ipRangeOffice.Length) == ipRangeOffice) {
                                    atOffice = true;
                                    logg(ip.ToString() + "(Office)");
                                } else logg(ip.ToString());
                            }
                            if (atOffice) logg("PC er tilkoblet på kontoret");
                            else logg("PC er ikke tilkoblet på kontoret");
                            // Overrides the CrmOppslagTypeWeburl value read from the registry
                            // above: it becomes true whenever no local address falls in the range.
                            CrmOppslagTypeWeburl = !atOffice;
                        }

                        // A missing or non-numeric value falls back to 5, in both directions.
                        if (!int.TryParse(lesRegistryStr(masterKey, "CrmAutoOppslagsmodusUt"), out CrmAutoOppslagsmodusUt)) CrmAutoOppslagsmodusUt = 5;
                        if (!int.TryParse(lesRegistryStr(masterKey, "CrmAutoOppslagsmodusInn"), out CrmAutoOppslagsmodusInn)) CrmAutoOppslagsmodusInn = 5;
                        DynamicsBrukernavn = lesRegistryStr(masterKey, "DynamicsBrukernavn");
                        DynamicsPassord = Program.pwCrypt(lesRegistryStr(masterKey, "DynamicsPassord"), pwkey, false);
                        DynamicsUserMail = lesRegistryStr(masterKey, "DynamicsUserMail");
                        DynamicsAppId = lesRegistryStr(masterKey, "DynamicsAppId");
                        DynamicsTenant = lesRegistryStr(masterKey, "DynamicsTenant");
                        DynamicsOrganizationUri = lesRegistryStr(masterKey, "DynamicsOrganizationUri");
                        ZendeskServiceUri = lesRegistryStr(masterKey, "ZendeskServiceUri");
                        SalesforceUri = lesRegistryStr(masterKey, "SalesforceUri");
                        GammelCrmDynamicsHistorikkInn = lesRegistryStr(masterKey, "CrmDynamicsHistorikkInn");
                        // The older per-product value is kept in its Gammel field and then deleted
                        // from the registry, so at later starts the read returns empty and no
                        // deletion happens.
                        if (GammelCrmDynamicsHistorikkInn != "") masterKey.DeleteValue("CrmDynamicsHistorikkInn");
                        GammelCrmDynamicsHistorikkUt = lesRegistryStr(masterKey, "CrmDynamicsHistorikkUt");
                        if (GammelCrmDynamicsHistorikkUt != "") masterKey.DeleteValue("CrmDynamicsHistorikkUt");
                        int.TryParse(lesRegistryStr(masterKey, "CrmDynamicsTimeforing"), out CrmDynamicsTimeforing);
                        int.TryParse(lesRegistryStr(masterKey, "crmSakAutomatisk"), out crmSakAutomatisk);
                        CrmDynamicsLoggFirma = lesRegistryBool(masterKey, "CrmDynamicsLoggFirma");
                        CrmHistorikkAapne = lesRegistryBool(masterKey, "CrmHistorikkAapne");
                        int.TryParse(lesRegistryStr(masterKey, "CrmSamtalePerson"), out CrmSamtalePerson);
                        GammelHShistorikkInn = lesRegistryStr(masterKey, "HShistorikkInn");
                        if (GammelHShistorikkInn != "") masterKey.DeleteValue("HShistorikkInn");
                        GammelHShistorikkUt = lesRegistryStr(masterKey, "HShistorikkUt");
                        if (GammelHShistorikkUt != "") masterKey.DeleteValue("HShistorikkUt");
                        unifonQueuelist = lesRegistryStr(masterKey, "UnifonQueuelist");
                        unifonQueueAll = lesRegistryBoolDefaultTrue(masterKey, "UnifonQueueAll");
                        CrmLimeKey = lesRegistryStr(masterKey, "CrmLimeKey");
                        CrmLimeApi = lesRegistryStr(masterKey, "CrmLimeApi");
                        CrmLimeClient = lesRegistryStr(masterKey, "CrmLimeClient");
                        CrmLimeEmail = lesRegistryStr(masterKey, "CrmLimeEmail");
                        GammelCrmLimeHistorikkInn = lesRegistryStr(masterKey, "CrmLimeHistorikkInn");
                        if (GammelCrmLimeHistorikkInn != "") masterKey.DeleteValue("CrmLimeHistorikkInn");
                        GammelCrmLimeHistorikkUt = lesRegistryStr(masterKey, "CrmLimeHistorikkUt");
                        if (GammelCrmLimeHistorikkUt != "") masterKey.DeleteValue("CrmLimeHistorikkUt");
                        // By this point the older per-product Inn/Ut values have been moved aside,
                        // so only the shared CrmHistorikkInn and CrmHistorikkUt values fill these
                        // fields.
                        int.TryParse(lesRegistryStr(masterKey, "CrmHistorikkInn"), out CrmHistorikkInn);
                        int.TryParse(lesRegistryStr(masterKey, "CrmHistorikkUt"), out CrmHistorikkUt);
                        int.TryParse(lesRegistryStr(masterKey, "crmIgnorerLikePersonFirmaTreff"), out crmIgnorerLikePersonFirmaTreff);
                        CrmZdTicket = lesRegistryBool(masterKey, "CrmZdTicket");
                        CrmLimeName = lesRegistryStr(masterKey, "CrmLimeName");
                        CrmLimeId = lesRegistryStr(masterKey, "CrmLimeId");
                        CrmLimePersonMobil = lesRegistryBool(masterKey, "CrmLimePersonMobil");
                        CrmLimePersonFast = lesRegistryBool(masterKey, "CrmLimePersonFast");
                        CrmLimeFirmaMobil = lesRegistryBool(masterKey, "CrmLimeFirmaMobil");
                        CrmLimeFirmaFast = lesRegistryBool(masterKey, "CrmLimeFirmaFast");
                        // Unlike the INI import, which stores 0 on a bad number, this pass uses -1
                        // when the value is missing or non-numeric.
                        if (!int.TryParse(lesRegistryStr(masterKey, "CrmFormatFast"), out CrmFormatFast)) CrmFormatFast = -1;
                        if (!int.TryParse(lesRegistryStr(masterKey, "CrmFormatMobil"), out CrmFormatMobil)) CrmFormatMobil = -1;
                        if (!int.TryParse(lesRegistryStr(masterKey, "CrmFormatLandskode"), out CrmFormatLandskode)) CrmFormatLandskode = -1;

                        // Semicolons are replaced again in case a value was stored without the
                        // import's conversion. splitMbnNummerliste is called only after the field
                        // has been set.
                        mbnNummerliste = lesRegistryStr(masterKey, "mbnNummerliste").Replace(";", Environment.NewLine);
                        splitMbnNummerliste();
                        configPath = lesRegistryStr(masterKey, "configPath");
                        outlookProfile = lesRegistryStr(masterKey, "outlookProfile");
                        programversjon = lesRegistryStr(masterKey, "programversjon");
                        programverMobil = lesRegistryStr(masterKey, "programverMobil");
                        supportUrl = lesRegistryStr(masterKey, "supportUrl", "http://www.vendor.example/smartcall-support");
                        forhandlerUrl = lesRegistryStr(masterKey, "forhandlerUrl", "http://www.vendor.example");
                        supportTlf = lesRegistryStr(masterKey, "supportTlf", "12345678");
                        forhandlerTlf = lesRegistryStr(masterKey, "forhandlerTlf", "12345678");
                        supportMail = lesRegistryStr(masterKey, "supportMail", "smartcall@vendor.example");
                        forhandlerMail = lesRegistryStr(masterKey, "forhandlerMail", "post@vendor.example");
                        supportNavn = lesRegistryStr(masterKey, "supportNavn", "Vendor AS");
                        forhandlernavn = lesRegistryStr(masterKey, "forhandlerNavn", "Vendor AS");
                        utvidetLogging = lesRegistryBool(masterKey, "utvidetLogging");
                        medCrm = lesRegistryBool(masterKey, "medCrm");
                        med1881pluss = lesRegistryBool(masterKey, "med1881pluss");
                        crmVersjon = lesRegistryStr(masterKey, "crmVersjon");

                        // A 19-character value gets a ":" placed at positions 13 and 16. A value
                        // in the form "dd.MM.yyyy HH.mm.ss" therefore becomes "dd.MM.yyyy
                        // HH:mm:ss" before parsing.
                        string tmpDato = lesRegistryStr(masterKey, "sisteMessage", DateTime.Now.AddDays(-1).ToString());
                        if (tmpDato.Length == 19) tmpDato = tmpDato.Substring(0, 13) + ":" + tmpDato.Substring(14, 2) + ":" + tmpDato.Substring(17, 2);
                        else logg("Feil på sisteMessage dato/tid:" + tmpDato);
                        // Values of other lengths are parsed unchanged. A string that
                        // DateTime.Parse rejects ends up in the outer catch.
                        sisteMessage = DateTime.Parse(tmpDato);
                        // An empty key or modifier falls back to F9 and CTRL after both the import
                        // and the registry read.
                        if (clickToCallKey == "") clickToCallKey = "F9";
                        if (clickToCallKeyModifier == "") clickToCallKeyModifier = "CTRL";
                        string tmpMaskinbrukernavn = lesRegistryStr(masterKey, "maskinBrukernavn");

                        // Sjekk om maskinbruker er endret
                        try {
                            // The current Windows account name is stored only when it differs from
                            // the saved one. If it cannot be read, the saved name is used, or
                            // "<ukjent>" when none is saved.
                            maskinbrukernavn = System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToString();
                            if (maskinbrukernavn != tmpMaskinbrukernavn) {
                                masterKey.SetValue("maskinBrukernavn", maskinbrukernavn);
                            }
                        }
                        catch (Exception) {
                            if (tmpMaskinbrukernavn != "") maskinbrukernavn = tmpMaskinbrukernavn;
                            else maskinbrukernavn = "<ukjent>";
                        }
                        // The handle is closed before the await, so the registry key is not held
                        // open while the second stage runs.
                        masterKey.Close();

                        // Reached only on the normal path with a key that opened. Exceptions from
                        // the second stage also land in the catch below.
                        await oppstartDel2Async();
                    }
                }
            }
            catch (Exception ex) {
                // The first message names the .config file built from Program.lisensnummer,
                // whichever step actually failed. The message, stack trace, source and inner
                // message that follow identify the real failure.
                logg("Fikk ikke lest " + Program.lisensnummer + ".config");
                logg("Exception Message (oppstart del 2): " + ex.Message);
                logg("StackTrace: " + ex.StackTrace);
                logg("Source: " + ex.Source);
                if (ex.InnerException != null) {
                    logg("InnerException Message: " + ex.InnerException.Message);
                }
            }


            // Reached after both a completed startup and a logged exception, so the result never
            // signals failure.
            return true;
        }


        #endregion Oppstart del 2
    }
}
