// Stand-in for Telenor's SMS service (smapi) at telenormobil.no: GET /smapi/3/sms?sender&password&recipients&content
// sends for a sender in stubs/data/operatorer/telenor.json with its password and answers <RESPONSE processed="OK">;
// a wrong password or login number answers processed="FAILED" with the error text. What was sent is in GET /logg.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Newtonsoft.Json;

namespace ZenneLin.Server
{
    public static class Telenor
    {
        public class Avsender
        {
            public string Sender, Passord;
        }

        public static void Registrer()
        {
            Tjener.Rute("/smapi/3/sms", Sms, "telenormobil.no");
        }

        static void Sms(Foresporsel f)
        {
            var avsendere = JsonConvert.DeserializeObject<List<Avsender>>(File.ReadAllText(Path.Combine(Tjener.Data, "operatorer", "telenor.json")));
            if (!avsendere.Any(a => a.Sender == f.Query["sender"] && a.Passord == f.Query["password"]))
                f.Svar(200, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><RESPONSE processed=\"FAILED\"><ERROR>Invalid password or login number</ERROR></RESPONSE>");
            else if (string.IsNullOrEmpty(f.Query["recipients"]) || string.IsNullOrEmpty(f.Query["content"]))
                f.Svar(200, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><RESPONSE processed=\"FAILED\"><ERROR>Missing recipients or content</ERROR></RESPONSE>");
            else
                f.Svar(200, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><RESPONSE processed=\"OK\"><RECIPIENTS>" +
                    string.Join("", f.Query["recipients"].Split(',').Select(m => "<RECIPIENT>" + SecurityElement.Escape(m) + "</RECIPIENT>")) + "</RECIPIENTS></RESPONSE>");
        }
    }
}
