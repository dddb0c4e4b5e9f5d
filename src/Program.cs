/*
 * Starts the tray application in one of two modes chosen by the command line. With a single
 * argument that begins with "SLETT", the rest of that argument is read as a list of delete
 * commands, which are carried out before the process ends. sjekkDobleMenyer builds such a list and
 * relaunches the program elevated with it. Otherwise Main reads flags from a per-user registry
 * key, enforces a single instance, sets up NLog and the nb-NO culture, checks the license and may
 * tidy duplicate menu entries. It then runs CustomApplicationContext until that context exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NLog;
using NLog.Config;
using NLog.Targets;


namespace ZenneLin
{
    static class Program
    {
        //Viktig informasjon rundt UI-Thread
        public static CustomApplicationContext applicationContext;
        //---Lisensøy setting Valtator
        public static string lisenskey;
        /// <summary>
        /// Holds the first four characters of a key accepted by lisensOk. It stays "0000" until a
        /// key is accepted, and a rejected 13-character key sets it back to "0000".
        /// </summary>
        public static string lisensnummer = "0000";
        public static string thisversion = Assembly.GetEntryAssembly().GetName().Version.Major.ToString() + "." + Assembly.GetEntryAssembly().GetName().Version.Minor.ToString() + "." + Assembly.GetEntryAssembly().GetName().Version.Build.ToString();
        //--Logging
        public static Logger logger = LogManager.GetCurrentClassLogger();
        public static List<string> info = new List<string>();
 
 
        [DllImport("KERNEL32.DLL", EntryPoint = "RtlZeroMemory")]
        public static extern bool ZeroMemory(IntPtr Destination, int Length);
        //---------------------------------------------------------------------------
        [STAThread]
        static void Main()
        {
            // Any exception not caught further down, including one from parsing the delete list,
            // ends the program with its message and stack trace in a message box.
            try
            {
                // The argument must be longer than five characters and start with the exact,
                // case-sensitive prefix. sjekkDobleMenyer passes it as one quoted argument, so
                // paths with spaces still give exactly two command-line entries.
                if ((Environment.GetCommandLineArgs().Length == 2) && (Environment.GetCommandLineArgs()[1].Length > 5) && (Environment.GetCommandLineArgs()[1].Substring(0, 5) == "SLETT"))
                {

                    String kommando = Environment.GetCommandLineArgs()[1];
                    kommando = kommando.Substring(5, kommando.Length - 5);
                    // Each command ends with ";". For "SLETTFC:\a\b.lnk;DC:\c;" the loop passes
                    // "FC:\a\b.lnk" and then "DC:\c" to slett, and stops once the remainder is
                    // empty. A last piece of one character is dropped by the length test. A longer
                    // piece with no ";" makes Substring throw, which the outer catch reports.
                    while (kommando.Length > 1)
                    {
                        String denne = kommando.Substring(0, kommando.IndexOf(";"));
                        kommando = kommando.Substring(kommando.IndexOf(";") + 1, kommando.Length - kommando.IndexOf(";") - 1);
                        slett(denne);
                    }
                }
                else
                {
                    bool restart = false;
                    bool sjekkMenyer = true;
                    RegistryKey sk5;

                    try
                    {
                        // CreateSubKey opens the key, or creates it when it is missing. If any
                        // registry call fails, the catch below keeps the defaults: no restart, and
                        // the menu check on.
                        sk5 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                        if (sk5 != null)
                        {
                            //Hent felt
                            if (sk5.GetValue("restart") != null) restart = (sk5.GetValue("restart").ToString() == "1");
                            // A restart value of "1" is set back to "0" at once, so it affects
                            // only this one launch.
                            if (restart) sk5.SetValue("restart", "0");

                            // When the value is missing, sjekkMenyer stays true and the duplicate
                            // check runs.
                            if (sk5.GetValue("sjekkMenyerV2") != null) sjekkMenyer = (sk5.GetValue("sjekkMenyerV2").ToString() == "1");

                            sk5.Close();
                        }
                    }
                    catch
                    {
                    }

                    
                    // When the restart flag is set, the single-instance check is not made.
                    // Otherwise a false result from Start ends this launch before logging or
                    // anything else is set up.
                    if (!restart)
                    if (!MutexManager.SingleInstance.Start())
                    {
                        return;
                    }

                    //----------------------------------------
                    // Logging
                    var config = new LoggingConfiguration();

                    // Targets where to log to: File and Console
                    var consoleTarget = new ColoredConsoleTarget();
                    config.AddTarget("console", consoleTarget);

                    // The log file goes to the current user's temp folder, and each entry is
                    // written as a timestamp followed by the message.
                    var fileTarget = new FileTarget();
                    config.AddTarget("file", fileTarget);


                    //sett kultur til norsk
                    CultureInfo ci = new CultureInfo("nb-NO");
                    System.Globalization.CultureInfo.DefaultThreadCurrentCulture = ci;
                    System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = ci;

                    // Typically you will want only one file, stable and in a fixed place
                    // (and perhaps rather short)
                    fileTarget.FileName = Path.GetTempPath() + "SmartCall.log";

                    fileTarget.Layout = "${longdate} ${message}";

                    //Fjern hvis den er der og den er eldre en 1dag
                    try
                    {
                        // Rotation runs before the configuration is activated below, so this
                        // process has not yet logged to the file. A log last written on an earlier
                        // day replaces any existing .old.log, which keeps at most one earlier log.
                        // A log from today is left as it is. Errors are ignored.
                        string logfil = Path.GetTempPath() + "SmartCall.log";
                        if (File.Exists(logfil))
                        {
                            //sjekk om den er mindre en en dag gammel...
                            if (File.GetLastWriteTime(logfil).Date != DateTime.Today.Date)
                            {
                                if (File.Exists(logfil + ".old.log")) File.Delete(logfil + ".old.log");
                                File.Move(logfil, logfil + ".old.log");
                            }
                        }
                    }
                    catch
                    {

                    }

                    // Note: Trace < Debug < Info < Warning < Error < Fatal
                    var rule1 = new LoggingRule("*", LogLevel.Debug, consoleTarget);
                    // Debug and above go to both targets; Trace is dropped.
                    config.LoggingRules.Add(rule1);
                    var rule2 = new LoggingRule("*", LogLevel.Debug, fileTarget);
                    config.LoggingRules.Add(rule2);

                    // Activate the configuration
                    LogManager.Configuration = config;
                    //----------------------------------------



                    string dir = "";

                    //hent katalog fra win-registry
                    RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                    if (rk != null)
                    {
                        if (dir == "")
                        {
                            // Uses the folder of the running executable, taken from the first
                            // command-line entry.
                            dir = System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
                            // Stores this folder as the key's default value, except when running
                            // from the one fixed folder compared here.
                            if (dir != @"C:\SmartCall program - Reklameversjon - VS2012\Tray Application\bin\Debug") rk.SetValue("", dir);
                        }
                    }
                    rk.Close();//Closing RegistryKey

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    if (dir != "")
                    {
                        try
                        {
                            // Makes later relative paths resolve against the program folder. Only
                            // a missing folder is caught here; other errors reach the outer catch.
                            Directory.SetCurrentDirectory(dir);
                        }
                        catch (DirectoryNotFoundException e)
                        {
                            Console.WriteLine("The specified directory does not exist. {0}", e);
                        }
                    }

                    //----------------------------------------------
                    DateTime dagensdato = DateTime.Now;

                    //--------------------------------------------------------
                    lisenskey = "<ikke angitt>";
                    rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                    if (rk != null)
                    {
                        // The stored key is tried first. sjekklisens also falls back to key files
                        // next to the executable.
                        if (rk.GetValue("Lisens") != null) lisenskey = rk.GetValue("Lisens").ToString();
                    }
                    rk.Close();
                    if (!sjekklisens(lisenskey))
                    {
                        //åpne dialog for innskriving av lisens
                        FormProgramlisens prgLisens = new FormProgramlisens();
                        // ShowDialog blocks until the form closes. The form's lisens property is
                        // read before Dispose.
                        prgLisens.ShowDialog();
                        lisenskey = prgLisens.lisens;
                        prgLisens.Dispose();

                        // The key typed in the dialog is checked by lisensOk alone. If it fails,
                        // the program shows a message, opens a web page and returns without
                        // starting the tray context.
                        if (!lisensOk(lisenskey))
                        {
                            //Avslutt programmet
                            MessageBox.Show("Programmet avsluttes pga manglende lisens.");
                            System.Diagnostics.Process.Start("https://www.valtator.example/smartcall");
                            return;
                        }
                    }
                    //slett innstillingene for ikke å sjekke (kan komme av oppgradering av programmet)
                    if (sjekkMenyer)
                    {
                        //slett innstillingene for ikke å sjekke (kan komme av oppgradering av programmet)
                        rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                        if (rk != null)
                        {
                            // The flag is stored as "0" before the scan runs, so later launches
                            // skip the scan while the value stays "0".
                            rk.SetValue("sjekkMenyerV2", "0");
                            rk.Close();
                        }
                        sjekkDobleMenyer();
                    }

                    try
                    {
                        //NY KONTEKST MEN SAMME TRÅD 
                        //Spesiell UI-Thread som alltid kjøres når vi skal lage (og endre) grafiske objekter (nye vinduer, legge til knapper etc, osv).
                        applicationContext = new CustomApplicationContext();
                        applicationContext.startupPath = Application.StartupPath;

                        // Application.Run blocks this thread until the context ends the message
                        // loop. An exception thrown out of it is shown in a message box, and the
                        // single-instance guard is still stopped afterwards.
                        Application.Run(applicationContext);

                    }
                    catch (Exception em)
                    {
                        MessageBox.Show(em.Message, "Program Avsluttet Uforutsett", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    
                    //stopp
                    MutexManager.SingleInstance.Stop();
                }
            }
            catch (Exception em)
            {
                string msg = em.Message + " " + em?.ToString();
                MessageBox.Show(msg, "Program Avsluttet Uforutsett");
            }
        }
        //---------------------------------------------------------------------------
        private static void slett(String kommando)
        {
            try
            { 
                // The first character picks the action: "F" deletes a file, "D" deletes a folder
                // with everything in it, and anything else does nothing. The rest of the string is
                // the path. Missing paths are skipped. Every error, including one from an empty
                // command, is swallowed, so the caller's loop goes on with the next command.
                if (kommando.Substring(0, 1) == "F")
                {
                    if (File.Exists(kommando.Substring(1, kommando.Length - 1)))
                    {
                        File.Delete(kommando.Substring(1, kommando.Length - 1));
                    }
                }
                else if (kommando.Substring(0, 1) == "D")
                {
                    if (Directory.Exists(kommando.Substring(1, kommando.Length - 1)))
                    {
                        Directory.Delete(kommando.Substring(1, kommando.Length - 1), true);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        //---------------------------------------------------------------------------
        private static void sjekkDobleMenyer()
        {
            try
            {
                // Holds the commands queued for the elevated pass. At most three startup
                // shortcuts, one start-menu folder and one install folder can be queued, so five
                // slots always suffice.
                String[] linjerSom = new String[5];
                int iSom = 0;

                // The first path is the Startup folder for all users under ProgramData; the second
                // is the current user's own Startup folder under AppData.
                String helhetsPath = Environment.GetEnvironmentVariable("programdata") + "\\Microsoft\\Windows\\Start Menu\\Programs\\Startup";
                String bareDilPath = Environment.GetEnvironmentVariable("appdata") + "\\Microsoft\\Windows\\Start Menu\\Programs\\Startup";

                // The four shortcut names are in priority order. When several of them exist in one
                // folder, the first one found in this order is kept.
                String StartUpNavn = "Valtator SmartCall.lnk";
                String lyncStartUpNavn = "Valtator SmartCall for Skype4B.lnk";
                String skypeStartUpNavn = "Valtator SmartCall for Skype.lnk";
                String teamsStartUpNavn = "Valtator SmartCall for Lync.lnk";

                // These two flags record whether any of the four shortcuts exists in each folder.
                Boolean helhetenstart = File.Exists(helhetsPath + "\\" + StartUpNavn) ||
                    File.Exists(helhetsPath + "\\" + lyncStartUpNavn) ||
                    File.Exists(helhetsPath + "\\" + skypeStartUpNavn) ||
                    File.Exists(helhetsPath + "\\" + teamsStartUpNavn);

                Boolean DilStart = File.Exists(bareDilPath + "\\" + StartUpNavn) ||
                    File.Exists(bareDilPath + "\\" + lyncStartUpNavn) ||
                    File.Exists(bareDilPath + "\\" + skypeStartUpNavn) ||
                    File.Exists(bareDilPath + "\\" + teamsStartUpNavn);

                //fjern startup dobler
                if (helhetenstart && DilStart)
                {
                    // When shortcuts exist in both folders, every per-user copy is deleted here
                    // directly, which needs no elevation, and the all-users shortcuts are kept.
                    if (File.Exists(bareDilPath + "\\" + StartUpNavn)) File.Delete(bareDilPath + "\\" + StartUpNavn);
                    if (File.Exists(bareDilPath + "\\" + lyncStartUpNavn)) File.Delete(bareDilPath + "\\" + lyncStartUpNavn);
                    if (File.Exists(bareDilPath + "\\" + skypeStartUpNavn)) File.Delete(bareDilPath + "\\" + skypeStartUpNavn);
                    if (File.Exists(bareDilPath + "\\" + teamsStartUpNavn)) File.Delete(bareDilPath + "\\" + teamsStartUpNavn);
                }
                else if (DilStart)
                {
                    // When shortcuts exist only in the per-user folder, the highest-priority
                    // shortcut present is kept and the lower ones are deleted. For example, with
                    // the second and fourth names present, the fourth is deleted.
                    if (File.Exists(bareDilPath + "\\" + StartUpNavn))
                    {
                        if (File.Exists(bareDilPath + "\\" + lyncStartUpNavn)) File.Delete(bareDilPath + "\\" + lyncStartUpNavn);
                        if (File.Exists(bareDilPath + "\\" + skypeStartUpNavn)) File.Delete(bareDilPath + "\\" + skypeStartUpNavn);
                        if (File.Exists(bareDilPath + "\\" + teamsStartUpNavn)) File.Delete(bareDilPath + "\\" + teamsStartUpNavn);
                    }
                    else if (File.Exists(bareDilPath + "\\" + lyncStartUpNavn))
                    {
                        if (File.Exists(bareDilPath + "\\" + skypeStartUpNavn)) File.Delete(bareDilPath + "\\" + skypeStartUpNavn);
                        if (File.Exists(bareDilPath + "\\" + teamsStartUpNavn)) File.Delete(bareDilPath + "\\" + teamsStartUpNavn);
                    }
                    else if (File.Exists(bareDilPath + "\\" + skypeStartUpNavn))
                    {
                        if (File.Exists(bareDilPath + "\\" + teamsStartUpNavn)) File.Delete(bareDilPath + "\\" + teamsStartUpNavn);
                    }
                }
                //fjern gammelt startup som hadde en forskjellig snarvei fil
                if (File.Exists(bareDilPath + "\\Valtator 1881 for Lync.lnk")) File.Delete(bareDilPath + "\\Valtator 1881 for Lync.lnk");
                // Duplicates in the all-users folder are not deleted here. They are queued with an
                // "F" prefix for the elevated pass, using the same keep-first order.
                if (helhetenstart)   //lagt til en ekstra meny!!!
                {
                    //Fjern dobler Helhetlig
                    if (File.Exists(helhetsPath + "\\" + StartUpNavn))
                    {
                        if (File.Exists(helhetsPath + "\\" + lyncStartUpNavn))
                        {
                            linjerSom[iSom] = "F" + helhetsPath + "\\" + lyncStartUpNavn;
                            iSom++;
                        }
                        if (File.Exists(helhetsPath + "\\" + skypeStartUpNavn))
                        {
                            linjerSom[iSom] = "F" + helhetsPath + "\\" + skypeStartUpNavn;
                            iSom++;
                        }
                        if (File.Exists(helhetsPath + "\\" + teamsStartUpNavn))
                        {
                            linjerSom[iSom] = "F" + helhetsPath + "\\" + teamsStartUpNavn;
                            iSom++;
                        }
                    }
                    else if (File.Exists(helhetsPath + "\\" + lyncStartUpNavn))
                    {
                        if (File.Exists(helhetsPath + "\\" + skypeStartUpNavn))
                        {
                            linjerSom[iSom] = "F" + helhetsPath + "\\" + skypeStartUpNavn;
                            iSom++;
                        }
                        if (File.Exists(helhetsPath + "\\" + teamsStartUpNavn))
                        {
                            linjerSom[iSom] = "F" + helhetsPath + "\\" + teamsStartUpNavn;
                            iSom++;
                        }
                    }
                    else if (File.Exists(helhetsPath + "\\" + skypeStartUpNavn))
                    {
                        if (File.Exists(helhetsPath + "\\" + teamsStartUpNavn))
                        {
                            linjerSom[iSom] = "F" + helhetsPath + "\\" + teamsStartUpNavn;
                            iSom++;
                        }
                    }
                }
                // The same check is repeated for start-menu program folders, with two folder
                // names. When both exist in one place, the first name is the one removed.
                helhetsPath = Environment.GetEnvironmentVariable("programdata") + "\\Microsoft\\Windows\\Start Menu\\Programs";
                bareDilPath = Environment.GetEnvironmentVariable("appdata") + "\\Microsoft\\Windows\\Start Menu\\Programs";

                helhetenstart = Directory.Exists(helhetsPath + "\\SmartCall for Lync") || Directory.Exists(helhetsPath + "\\SmartCall");
                DilStart = Directory.Exists(bareDilPath + "\\SmartCall for Lync") || Directory.Exists(bareDilPath + "\\SmartCall");

                //fjern startup dobler
                if (helhetenstart && DilStart)
                {
                    if (Directory.Exists(bareDilPath + "\\SmartCall for Lync")) Directory.Delete(bareDilPath + "\\SmartCall for Lync", true);
                    if (Directory.Exists(bareDilPath + "\\SmartCall")) Directory.Delete(bareDilPath + "\\SmartCall", true);
                }
                else if (DilStart)
                {
                    // When only the per-user folders exist and both are present, the first name is
                    // deleted and the second is kept.
                    if (Directory.Exists(bareDilPath + "\\SmartCall for Lync") && Directory.Exists(bareDilPath + "\\SmartCall")) Directory.Delete(bareDilPath + "\\SmartCall for Lync", true);
                }
                if (helhetenstart)   //lagt til en ekstra meny!!!
                {
                    //Fjern dobler Helhetlig
                    if (Directory.Exists(helhetsPath + "\\SmartCall for Lync") && Directory.Exists(helhetsPath + "\\SmartCall"))
                    {
                        // A duplicate folder under the all-users menu is queued with a "D" prefix
                        // instead of being deleted here.
                        linjerSom[iSom] = "D" + helhetsPath + "\\SmartCall for Lync";
                        iSom++;
                    }
                }

                // When the program runs from the one fixed path compared here, a second folder
                // under the same parent is queued for removal if it exists.
                if (Environment.GetCommandLineArgs()[0] == @"C:\Program Files (x86)\Valtator\SmartCall\ZenneLin.exe")
                {
                    if (Directory.Exists(@"C:\Program Files (x86)\Valtator\SmartCall for Lync"))
                    {
                        linjerSom[iSom] = "D" + @"C:\Program Files (x86)\Valtator\SmartCall for Lync";
                        iSom++;
                    }
                }

                // Joins the queued commands, each ending in ";", into the format that Main's loop
                // reads, for example "FC:\x.lnk;DC:\y;".
                string menypunkter = "";
                for (int i = 0; i < iSom; i++)
                {
                    menypunkter = menypunkter + linjerSom[i] + ";";
                }


                // When nothing was queued, the user is not asked anything.
                if (menypunkter != "")
                {
                    DialogResult dr = MessageBox.Show("SmartCall oppdaget dobbel meny/katalog i installasjonen av SmartCall i Windows. Vil du at programmet skal rydde opp i dette?", "Valtator SmartCall", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        try
                        {
                            //Start program som administrator for å kunne rydde opp
                            ProcessStartInfo proc = new ProcessStartInfo();
                            // UseShellExecute must be true for the "runas" verb, which asks
                            // Windows to start this same executable elevated. If the prompt is
                            // declined, Process.Start throws, and the catch below shows the
                            // message.
                            proc.UseShellExecute = true;
                            proc.WorkingDirectory = @"c:\";
                            proc.FileName = Environment.GetCommandLineArgs()[0];
                            proc.Verb = "runas";
                            // The quotes keep the whole list, including any paths with spaces, as
                            // one argument.
                            proc.Arguments = "\"SLETT" + menypunkter + "\"";
                            Process.Start(proc);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Kunne ikke rydde i menyer: " + e.Message);
                        }
                    }
                }

            }
            catch (Exception e)
            {

            }
        }
        //---------------------------------------------------------------------------
        private static bool sjekklisens(string lisenskeySjekk)
        {
            // A key that already passes lisensOk is accepted at once, without reading files or
            // writing to the registry.
            if (lisensOk(lisenskeySjekk))
            {
                //Lisens ok
                return true;
            }
            else
            {
                //Sjekk via fil SmartCallLisens.xyz
                if (File.Exists(Application.StartupPath + "\\SmartCallLisens.xyz"))
                {
                    // Only the first line of the key file is used, trimmed. The second file name
                    // is tried only when the first file is missing. On an empty file ReadLine
                    // returns null, and the exception that follows leaves the key unchanged.
                    try
                    {
                        using (StreamReader sr = new StreamReader(Application.StartupPath + "\\SmartCallLisens.xyz"))
                        {
                            lisenskeySjekk = sr.ReadLine().Trim();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                else if (File.Exists(Application.StartupPath + "\\lisens.ini"))
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(Application.StartupPath + "\\lisens.ini"))
                        {
                            lisenskeySjekk = sr.ReadLine().Trim();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                //Test igjen
                if (lisensOk(lisenskeySjekk))
                {
                    // A key taken from a file is kept in lisenskey and written to the registry
                    // value that Main reads, so the next start succeeds from the registry.
                    lisenskey = lisenskeySjekk;
                    RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                    if (rk != null) rk.SetValue("Lisens", lisenskeySjekk);
                    rk.Close();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public static bool lisensOk(string lisenskey)
        {
            // Krypter lisensnummer
            string crypt = Crypt(lisenskey, "<license-crypt-password>", false);
            //Hent ut lisensnøkkel
            bool funnet = false;
            // Crypt returns an empty string for anything that does not decrypt under the fixed
            // password, and such a key fails this length test. A key passes when its plain text is
            // exactly 13 characters long and characters 5 to 12 match one of two eight-letter
            // markers that differ only in letter case. Character 4 is not checked. A key of any
            // other length leaves lisensnummer unchanged.
            if (crypt.Length == 13)
            {
                if (crypt.Substring(5, 8) == "VALTATOR")
                {
                    // The first four plain-text characters become the license number used by the
                    // rest of the program.
                    lisensnummer = (crypt.Substring(0, 4));
                    funnet = true;
                }
                else if (crypt.Substring(5, 8) == "ValtaTor")
                {
                    lisensnummer = (crypt.Substring(0, 4));
                    funnet = true;
                }
                else
                {
                    lisensnummer = "0000";
                    funnet = false;
                }
            }
            return funnet;
        }


        //---------------------------------------------------------------------------
        //Passord encryption, denne wrapperen gjør ikke annet enn å kalle Crypt,
        //men det er den gamle metoden
        public static string pwCrypt(string s_Data, string s_Password, bool b_Encrypt)
        {
            return Crypt(s_Data, s_Password, b_Encrypt);
        }
        //---------------------------------------------------------------------------
        public static string Crypt(string s_Data, string s_Password, bool b_Encrypt)
        {
            //s_Password er nøkkelordet

            //Lag salt
            byte[] salt = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            try
            {
                //lag PasswordDeriveBytes som er nøkkelen og vektoren
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(s_Password, salt);

                //encryption
                Rijndael r = Rijndael.Create();
                // The key is the first 32 bytes derived from the password and salt, and the IV is
                // the next 16 bytes. Both directions must request them in this order and at these
                // sizes to get the same pair.
                r.Key = pdb.GetBytes(32);
                r.IV = pdb.GetBytes(16);
                // The same password gives the same key and IV in both directions, so text
                // encrypted with b_Encrypt true decrypts with false.
                ICryptoTransform ict = (b_Encrypt) ? r.CreateEncryptor() : r.CreateDecryptor();

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);

                // Encryption takes the string as UTF-16 bytes, and decryption takes Base64 text.
                // With the default 16-byte blocks and padding, a 13-character string (26 bytes)
                // becomes 32 bytes of ciphertext, which is 44 Base64 characters.
                byte[] data = (b_Encrypt) ? Encoding.Unicode.GetBytes(s_Data) : Convert.FromBase64String(s_Data);

                cs.Write(data, 0, data.Length);
                // Closing the CryptoStream writes the final padded block into ms, so ms must not
                // be read before this call. When decrypting, bad padding throws here.
                cs.Close();

                return (b_Encrypt) ? Convert.ToBase64String(ms.ToArray()) : Encoding.Unicode.GetString(ms.ToArray());
            }
            catch
            {
                // Any failure, such as null data, non-Base64 input or a padding error, returns an
                // empty string instead of throwing.
                return "";
            }
        }


        private static string GenerateKey()
        {
            DESCryptoServiceProvider desCrypto =
                (DESCryptoServiceProvider)DESCryptoServiceProvider.Create();
            return Encoding.ASCII.GetString(desCrypto.Key);
        }

        //---------------------------------------------------------------------------
        private static void EncryptFile(string sInputFilename,
       string sOutputFilename,
       string sKey)
        {
            FileStream fsInput = new FileStream(sInputFilename,
               FileMode.Open,
               FileAccess.Read);

            FileStream fsEncrypted = new FileStream(sOutputFilename,
               FileMode.Create,
               FileAccess.Write);
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //Lag nøkkel basert på keyword
            DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            //Lag crypto vektor basert på keyword
            DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            ICryptoTransform desencrypt = DES.CreateEncryptor();
            CryptoStream cryptostream = new CryptoStream(fsEncrypted,
               desencrypt,
               CryptoStreamMode.Write);

            byte[] bytearrayinput = new byte[fsInput.Length];
            fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
            cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
            cryptostream.Close();
            fsInput.Close();
            fsEncrypted.Close();
        }

        //---------------------------------------------------------------------------
        private static void DecryptFile(string sInputFilename,
   string sOutputFilename,
   string sKey)
        {
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //Lag nøkkel basert på keyword
            DES.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            //Lag crypto vektor basert på keyword
            DES.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            FileStream fsread = new FileStream(sInputFilename,
               FileMode.Open,
               FileAccess.Read);
            ICryptoTransform desdecrypt = DES.CreateDecryptor();
            CryptoStream cryptostreamDecr = new CryptoStream(fsread,
               desdecrypt,
               CryptoStreamMode.Read);
            StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
            fsDecrypted.Write(new StreamReader(cryptostreamDecr).ReadToEnd());
            fsDecrypted.Flush();
            fsDecrypted.Close();
            cryptostreamDecr.Close();
        }
    }
}
