// Stand-in for the Kuando Busylight SDK (namespace Busylight), which no package
// serves; the device is a USB lamp. KuandoSDK logs each light it is asked to show as one line in
// Busylight.log in the temp folder and keeps the last one in KuandoSDK.SisteTilstand.
using System;
using System.IO;

namespace Busylight
{
    public enum BusylightColor { Red, Green }

    public enum BusylightSoundClip { PhoneRing2 = 5 }

    // The volume is a level from 0 to 100, cast from an int.
    public enum BusylightVolume { }

    public class PulseSequence
    {
        public BusylightColor Color { get; set; }
        public int Step1 { get; set; }
        public int Step2 { get; set; }
        public int Step3 { get; set; }
        public int Step4 { get; set; }
        public int Step5 { get; set; }
        public int Step6 { get; set; }
        public int Step7 { get; set; }
    }

    public class KuandoSDK
    {
        static readonly object laas = new object();

        public static string SisteTilstand { get; private set; }

        public KuandoSDK(string appName) { }

        public void Light(BusylightColor color, string tag) => Vis("Light " + color);

        public void Alert(BusylightColor color, BusylightSoundClip sound, BusylightVolume volume, string tag) =>
            Vis("Alert " + color + " " + sound + " volume " + (int)volume);

        public void Pulse(PulseSequence sequence, string tag) =>
            Vis("Pulse " + sequence.Color + " " + string.Join(",", sequence.Step1, sequence.Step2, sequence.Step3,
                sequence.Step4, sequence.Step5, sequence.Step6, sequence.Step7));

        static void Vis(string tilstand)
        {
            lock (laas)
            {
                SisteTilstand = tilstand;
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "Busylight.log"),
                    DateTime.Now.ToString("s") + " " + tilstand + Environment.NewLine);
            }
        }
    }
}
