// Stand-in for the vendor's own WCF service (IService1, SOAP 1.1 as BasicHttpBinding sends it) at
// licence.example, service.example and lookup.example /service.svc, and for its update host
// www.vendor.example. The licence checks always refuse: GetConfigValues10 and godkjenn answer a SOAP fault,
// programstatus answers "2" (licence locked). hentnummer2 and sok1881tekst search the directory in
// stubs/data/1881.json; GetSrvPingV1, SetSrvMessageV1 and Visningslogg go to the server's own store, and
// GetSrvMessagesV1 answers the stored messages of the licence sent after the given time and still valid; the
// other message contracts have no members in the client, so those answers are empty contracts. GetAdsFelles answers
// the common ads and GetAds the reseller's own ads in stubs/data/annonser/annonser.json, and GetAd the image
// stubs/data/annonser/<id>.jpg (empty when there is none). The update host serves stubs/data/www.vendor.example/;
// its SmartCallUpdater*.xml files list the version the control endpoint sets, if it set one.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace ZenneLin.Server
{
    public static class Leverandor
    {
        static readonly XNamespace S = "http://schemas.xmlsoap.org/soap/envelope/", T = "http://tempuri.org/",
            A = "http://schemas.datacontract.org/2004/07/SmartCallService", I = "http://www.w3.org/2001/XMLSchema-instance";

        public static string Oppdateringsversjon;
        public static readonly Dictionary<string, List<string[]>> Lager = new Dictionary<string, List<string[]>>();

        public class Oppforing
        {
            public string Navn, Adresse, Postnummer, Poststed, Orgnr;
            public string[] Nummer = new string[0];
            public Kontaktpunkt[] Kontaktpunkter = new Kontaktpunkt[0];
        }

        public class Annonse
        {
            public int Id;
            public string Navn, Tlf, Url;
            public bool Forhandler;
        }

        public class Kontaktpunkt
        {
            public string Type, Verdi;
            public Dictionary<string, string> Verdier = new Dictionary<string, string>();
        }

        public static void Registrer()
        {
            Tjener.Rute("/service.svc", Soap, "licence.example", "service.example", "lookup.example");
            Tjener.Rute("/filer/smartcall/SmartCallUpdater", Oppdatering, "www.vendor.example");
            Nullstill();
        }

        public static void Nullstill()
        {
            lock (Lager)
                foreach (string navn in new[] { "ping", "meldinger", "visningslogg" }) Lager[navn] = new List<string[]>();
            Oppdateringsversjon = null;
        }

        static void Soap(Foresporsel f)
        {
            XElement kall = XDocument.Parse(f.Post.Kropp).Root.Element(S + "Body").Elements().First();
            string op = f.Post.Operasjon = kall.Name.LocalName;
            string[] v = f.Post.Verdier = kall.Elements().Select(e => e.Value).ToArray();
            switch (op)
            {
                case "programstatus": Svar(f, op, "2"); break;
                case "hentnummer2": Svar(f, op, Hentnummer(v[2])); break;
                case "sok1881tekst": Svar(f, op, Kontrakt(new XElement(A + "Hits", Katalog().Where(o => o.Orgnr != "" && o.Orgnr == v[2]).Select(Treff)))); break;
                case "GetSrvPingV1": Lagre("ping", v); Svar(f, op, "OK"); break;
                case "SetSrvMessageV1": Lagre("meldinger", v); Svar(f, op, "OK"); break;
                case "Visningslogg": Lagre("visningslogg", v); Svar(f, op, "OK"); break;
                case "GetSrvMessagesV1": Svar(f, op, Kontrakt(new XElement(A + "Meldinger", Meldinger(v[0], System.DateTime.Parse(v[2]))))); break;
                case "GetMessages": case "GetSrvMessagesV2": Svar(f, op, Kontrakt()); break;
                case "GetAds": case "GetAdsFelles": Svar(f, op, Kontrakt(Annonser(op == "GetAds"))); break;
                case "GetAd":
                    string fil = Path.Combine(Tjener.Data, "annonser", Path.GetFileName(v[1]) + ".jpg");
                    Svar(f, op, System.Convert.ToBase64String(File.Exists(fil) ? File.ReadAllBytes(fil) : new byte[0]));
                    break;
                case "GetConfigValues10": case "godkjenn": Feil(f, "Lisensen er ikke godkjent"); break;
                default: Feil(f, "Ukjent operasjon: " + op); break;
            }
        }

        static List<Oppforing> Katalog() => JsonConvert.DeserializeObject<List<Oppforing>>(File.ReadAllText(Path.Combine(Tjener.Data, "1881.json")));

        // Forhandlerens egne annonser eller fellesannonsene, med medlemmene i den rekkefølgen klienten venter
        static XElement Annonser(bool forhandler) =>
            new XElement(A + "Annonser", JsonConvert.DeserializeObject<List<Annonse>>(File.ReadAllText(Path.Combine(Tjener.Data, "annonser", "annonser.json")))
                .Where(a => a.Forhandler == forhandler).Select(a => new XElement(A + "Ad", new XElement(A + "Id", a.Id), new XElement(A + "Navn", a.Navn),
                    new XElement(A + "Tlf", a.Tlf), new XElement(A + "Url", a.Url))));

        // {navn}{adresse}{postnummer sted}{orgnr}{antall treff}, for det første treffet
        static string Hentnummer(string nummer)
        {
            List<Oppforing> treff = Katalog().Where(o => o.Nummer.Contains(nummer)).ToList();
            if (treff.Count == 0) return "{Ingen treff}{Finnes ikke hos 1881}{}{}{0}";
            Oppforing t = treff[0];
            return "{" + t.Navn + "}{" + t.Adresse + "}{" + (t.Postnummer + " " + t.Poststed).Trim() + "}{" + t.Orgnr + "}{" + treff.Count + "}";
        }

        static XElement Treff(Oppforing o) =>
            new XElement(A + "Hit", new XElement(A + "Company", new XElement(A + "ContactPoints", o.Kontaktpunkter.Select(k =>
                new XElement(A + "ContactPoint", new XElement(A + "Type", k.Type), new XElement(A + "Value", k.Verdi), new XElement(A + "Values", k.Verdier.Select(p =>
                    new XElement(A + "ContactPointValue", new XElement(A + "Key", p.Key), new XElement(A + "Value", p.Value)))))))));

        // SetSrvMessageV1: lisensnummer, lisensnøkkel, avsender, tekst, …, sendt, gyldig til; gir meldingene til lisensen sendt etter tid og fortsatt gyldige
        static IEnumerable<XElement> Meldinger(string lisensnummer, System.DateTime tid)
        {
            lock (Lager)
                return Lager["meldinger"].Where(m => m[0] == lisensnummer && System.DateTime.Parse(m[7]) > tid && System.DateTime.Parse(m[8]) > System.DateTime.Now)
                    .Select(m => new XElement(A + "Melding", new XElement(A + "Avsender", m[2]), new XElement(A + "Tekst", m[3]), new XElement(A + "Tid", m[7]))).ToList();
        }

        static void Lagre(string navn, string[] verdier)
        {
            lock (Lager) Lager[navn].Add(verdier);
        }

        static object[] Kontrakt(params object[] innhold) =>
            new object[] { new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "i", I), innhold };

        static void Svar(Foresporsel f, string op, object resultat) =>
            f.Svar(200, "text/xml", Konvolutt(new XElement(T + (op + "Response"), new XElement(T + (op + "Result"), resultat))));

        static void Feil(Foresporsel f, string tekst) =>
            f.Svar(500, "text/xml", Konvolutt(new XElement(S + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", tekst))));

        static string Konvolutt(XElement innhold) =>
            new XElement(S + "Envelope", new XAttribute(XNamespace.Xmlns + "s", S), new XElement(S + "Body", innhold)).ToString(SaveOptions.DisableFormatting);

        static void Oppdatering(Foresporsel f)
        {
            string fil = Path.Combine(Tjener.Data, f.Post.Vert, f.Sti.TrimStart('/'));
            if (string.IsNullOrEmpty(Oppdateringsversjon) || !File.Exists(fil))
            {
                Tjener.Fil(f);
                return;
            }
            XDocument xml = XDocument.Load(fil);
            foreach (XElement versjon in xml.Descendants("version")) versjon.Value = Oppdateringsversjon;
            f.Svar(200, "text/xml", xml.ToString());
        }
    }
}
