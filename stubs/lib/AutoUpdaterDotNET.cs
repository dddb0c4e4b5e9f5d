// Stand-in for AutoUpdater.NET (namespace AutoUpdaterDotNET), which no package serves. Start fetches
// the XML update file (<item><version/><url/><mandatory/></item>), compares its version with the
// running program's version and raises CheckForUpdateEvent; DownloadUpdate fetches the installer
// into the temp folder and starts it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public class Mandatory
    {
        public bool Value { get; internal set; }
    }

    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; internal set; }
        public bool IsUpdateAvailable { get; internal set; }
        public Mandatory Mandatory { get; } = new Mandatory();
        public string CurrentVersion { get; internal set; }
        public Version InstalledVersion { get; internal set; }
        internal string DownloadURL;
    }

    public static class AutoUpdater
    {
        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        // When true, Start raises CheckForUpdateEvent before it returns; otherwise on a pool thread.
        public static bool Synchronous { get; set; }

        public static void Start(string appCastUrl)
        {
            if (Synchronous) Sjekk(appCastUrl);
            else ThreadPool.QueueUserWorkItem(_ => Sjekk(appCastUrl));
        }

        static void Sjekk(string appCastUrl)
        {
            var args = new UpdateInfoEventArgs { InstalledVersion = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version() };
            try
            {
                XElement item;
                using (var klient = new WebClient())
                    item = XDocument.Parse(klient.DownloadString(appCastUrl)).Descendants("item").First();
                args.CurrentVersion = (string)item.Element("version");
                args.DownloadURL = (string)item.Element("url");
                args.Mandatory.Value = string.Equals((string)item.Element("mandatory"), "true", StringComparison.OrdinalIgnoreCase);
                args.IsUpdateAvailable = new Version(args.CurrentVersion) > args.InstalledVersion;
            }
            catch (Exception e)
            {
                args.Error = e;
            }
            CheckForUpdateEvent?.Invoke(args);
        }

        // Returns true once the installer is downloaded and started; a failure throws.
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            string fil = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(args.DownloadURL).LocalPath));
            using (var klient = new WebClient())
                klient.DownloadFile(args.DownloadURL, fil);
            Process.Start(fil);
            return true;
        }
    }
}
