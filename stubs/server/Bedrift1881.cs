// Stand-in for 1881's partner search (api.1881bedrift.no /search/search), the directory search that
// search1881API reads: it searches the directory stubs/data/1881.json for every word of `query` (in the name,
// address, postcode, place or a number) and answers the hits, at most `pageSize`, as the XML of a
// SearchResponse (namespace http://1881.no/api/PartnerSearch), each with its address and numbers. With no hit
// the list holds one nil ResultItem and TotalNumberOfResults is 1, as the program expects. The login is not checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace ZenneLin.Server
{
    public static class Bedrift1881
    {
        static readonly XNamespace P = "http://1881.no/api/PartnerSearch", I = "http://www.w3.org/2001/XMLSchema-instance";

        public static void Registrer() => Tjener.Rute("/search/search", Sok, "api.1881bedrift.no");

        static void Sok(Foresporsel f)
        {
            string[] ord = (f.Query["query"] ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int.TryParse(f.Query["pageSize"], out int antall);
            List<Leverandor.Oppforing> treff = JsonConvert.DeserializeObject<List<Leverandor.Oppforing>>(File.ReadAllText(Path.Combine(Tjener.Data, "1881.json")))
                .Where(o => ord.Length > 0 && ord.All(s => Tekst(o).IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            XElement resultater = new XElement(P + "Results", treff.Take(antall > 0 ? antall : 25).Select(Treff));
            if (treff.Count == 0) resultater.Add(new XElement(P + "ResultItem", new XAttribute(I + "nil", true)));
            f.Svar(200, "text/xml", new XDocument(new XElement(P + "SearchResponse", new XAttribute(XNamespace.Xmlns + "xsi", I),
                resultater, new XElement(P + "TotalNumberOfResults", Math.Max(treff.Count, 1)))).ToString());
        }

        static string Tekst(Leverandor.Oppforing o) => string.Join(" ", new[] { o.Navn, o.Adresse, o.Postnummer, o.Poststed }.Concat(o.Nummer));

        // Et treff med orgnr er et firma; ellers en person (etternavnet er det siste ordet i navnet)
        static XElement Treff(Leverandor.Oppforing o)
        {
            bool firma = !string.IsNullOrEmpty(o.Orgnr);
            int mellomrom = o.Navn.LastIndexOf(' ');
            return new XElement(P + "ResultItem",
                new XElement(P + "Addresses", new XElement(P + "Address_Search",
                    new XElement(P + "City", o.Poststed), new XElement(P + "FormattedAddress", o.Adresse + ", " + o.Postnummer + " " + o.Poststed),
                    new XElement(P + "Street", o.Adresse), new XElement(P + "Zip", o.Postnummer))),
                firma ? new XElement(P + "CompanyName", o.Navn) : null,
                new XElement(P + "ContactPoints", o.Nummer.Select((n, i) => new XElement(P + "ContactPoint_Search",
                    new XElement(P + "Address", n), new XElement(P + "ContactPointType", n.StartsWith("4") || n.StartsWith("9") ? "Mobile" : "Phone"), new XElement(P + "IsMain", i == 0)))),
                firma ? null : new XElement(P + "FirstName", mellomrom < 0 ? o.Navn : o.Navn.Substring(0, mellomrom)),
                firma ? null : new XElement(P + "LastName", mellomrom < 0 ? "" : o.Navn.Substring(mellomrom + 1)),
                firma ? new XElement(P + "OrganizationNumber", o.Orgnr) : null,
                new XElement(P + "ResultType", firma ? "Company" : "Person"));
        }
    }
}
