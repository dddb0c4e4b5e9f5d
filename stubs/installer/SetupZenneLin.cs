// Stand-in for the SmartCall installers (SetupZenneLin.exe, SetupZenneLin-for-SuperOffice.exe) that the update
// host serves: stubs/setup.sh builds it into stubs/data/www.vendor.example/filer/smartcall/. Started after a
// download, it records where it was started from and with which arguments in $ZENNELIN_PROGRAM_LOG
// (default /tmp/zennelin-programs.log).
using System;
using System.IO;

static class SetupZenneLin
{
    static void Main(string[] args)
    {
        string logg = Environment.GetEnvironmentVariable("ZENNELIN_PROGRAM_LOG") ?? "/tmp/zennelin-programs.log";
        File.AppendAllText(logg, Path.GetFileName(Environment.GetCommandLineArgs()[0]) + " " + string.Join(" ", args) + " (" + Environment.GetCommandLineArgs()[0] + ")\n");
    }
}
