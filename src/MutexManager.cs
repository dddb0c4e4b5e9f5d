using System;
using System.IO;

namespace ZenneLin
{
    // Sørger for at bare én SmartCall kjører per bruker: den første instansen holder en lås på en fil i temp-mappen
    static class MutexManager
    {
        public static class SingleInstance
        {
            static FileStream laas;

            public static bool Start()
            {
                try
                {
                    laas = new FileStream(Path.Combine(Path.GetTempPath(), "SmartCall.instance"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    laas.Lock(0, 1);
                    return true;
                }
                catch (IOException)
                {
                    laas?.Dispose();
                    laas = null;
                    return false;
                }
            }

            public static void Stop()
            {
                laas?.Dispose();
                laas = null;
            }
        }
    }
}
