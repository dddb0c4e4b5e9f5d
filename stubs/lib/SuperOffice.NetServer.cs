// Stand-in for the SuperOffice NetServer libraries (SuperOffice: SoSession, SoContext;
// SuperOffice.Data; SuperOffice.CRM.Services agents; the SuperID token and contract types), which no
// package serves. Associates (users), contacts, persons, user preferences, interests and activity
// types live in the data file superoffice.json: in the folder named by ZENNELIN_STUB_DATA, else in
// stubs/data found upwards from the current folder or the program folder. It is read once; finds search
// it and saves change it in memory, so the file stays as it is. A session is the signed-in associate; Suspend hands it out as a state string.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SuperOffice
{
    public class SoPrincipal
    {
        public string Name { get; internal set; }
        public int AssociateId { get; internal set; }
        public int GroupId { get; internal set; }
    }

    public static class SoContext
    {
        // Null while no session is active (before sign-in, after Suspend or Dispose).
        public static SoPrincipal CurrentIdentity => SoSession.aktiv?.Principal;
    }

    public class SoSession : IDisposable
    {
        internal static SoSession aktiv;

        public SoPrincipal Principal { get; }

        SoSession(JToken associate)
        {
            Principal = new SoPrincipal { Name = (string)associate["name"], AssociateId = (int)associate["associate_id"], GroupId = (int?)associate["group_id"] ?? 0 };
            aktiv = this;
        }

        public static SoSession Authenticate() => Authenticate(Environment.UserName, "");

        public static SoSession Authenticate(WindowsIdentity identity) => Authenticate(identity.Name, "");

        // An empty password is single sign-on: the Windows login vouches for the user. A DOMAIN\
        // prefix is dropped.
        public static SoSession Authenticate(string user, string password)
        {
            string navn = user.Substring(user.LastIndexOf('\\') + 1);
            JToken associate = SoLagring.Tabell(SoLagring.Les(), "associate")
                .FirstOrDefault(a => string.Equals((string)a["name"], navn, StringComparison.OrdinalIgnoreCase));
            if (associate == null || (password != "" && password != (string)associate["password"]))
                throw new UnauthorizedAccessException("Feil brukernavn eller passord for " + user);
            return new SoSession(associate);
        }

        public static SoSession Continue(string state)
        {
            string[] deler = (state ?? "").Split(new[] { ':' }, 3);
            JToken associate = deler.Length < 3 || deler[0] != "SoState" ? null : SoLagring.Tabell(SoLagring.Les(), "associate")
                .FirstOrDefault(a => (string)a["associate_id"] == deler[1] && (string)a["name"] == deler[2]);
            if (associate == null)
                throw new InvalidOperationException("Ugyldig SoSession-state: '" + state + "'");
            return new SoSession(associate);
        }

        public string Suspend()
        {
            Dispose();
            return "SoState:" + Principal.AssociateId + ":" + Principal.Name;
        }

        public void Dispose()
        {
            if (aktiv == this) aktiv = null;
        }
    }

    // The data file: one array of rows per table ("associate", "contact", "person", "userpreference",
    // "interest", "task"). Ids are the "<table>_id" fields; "<table>_id" in another table's row links to it.
    internal static class SoLagring
    {
        static readonly object laas = new object();
        static JObject lager;

        static string Fil()
        {
            string mappe = Environment.GetEnvironmentVariable("ZENNELIN_STUB_DATA");
            if (string.IsNullOrEmpty(mappe))
                mappe = new[] { Directory.GetCurrentDirectory(), AppDomain.CurrentDomain.BaseDirectory }.Select(FinnOppover).FirstOrDefault(m => m != null)
                    ?? throw new DirectoryNotFoundException("Fant ikke stubs/data; sett ZENNELIN_STUB_DATA");
            return Path.Combine(mappe, "superoffice.json");
        }

        static string FinnOppover(string fra)
        {
            for (DirectoryInfo d = new DirectoryInfo(fra); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "stubs", "data")))
                    return Path.Combine(d.FullName, "stubs", "data");
            return null;
        }

        // En kopi av dataene slik de står nå
        internal static JObject Les()
        {
            lock (laas)
            {
                if (lager == null)
                {
                    string fil = Fil();
                    lager = File.Exists(fil) ? JObject.Parse(File.ReadAllText(fil)) : new JObject();
                }
                return (JObject)lager.DeepClone();
            }
        }

        internal static JArray Tabell(JObject data, string navn) => (JArray)(data[navn] ?? (data[navn] = new JArray()));

        // A row with id 0 is added with the next free id; otherwise its fields replace those of the
        // stored row. Returns the stored row.
        internal static JObject Lagre(string tabell, JObject rad)
        {
            lock (laas)
            {
                Les();
                JArray rader = Tabell(lager, tabell);
                string idNavn = tabell + "_id";
                int id = (int?)rad[idNavn] ?? 0;
                JObject lagret = (JObject)rader.FirstOrDefault(r => (int)r[idNavn] == id);
                if (id == 0)
                {
                    rad[idNavn] = rader.Select(r => (int)r[idNavn]).DefaultIfEmpty().Max() + 1;
                    rader.Add(lagret = rad);
                }
                else if (lagret == null)
                    throw new KeyNotFoundException(tabell + " " + id + " finnes ikke");
                else
                    lagret.Merge(rad, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                return (JObject)lagret.DeepClone();
            }
        }

        internal static void KreverSesjon()
        {
            if (SoSession.aktiv == null)
                throw new InvalidOperationException("Ingen aktiv SoSession");
        }

        internal static JArray Liste(IEnumerable<string> verdier) => new JArray(verdier ?? new string[0]);

        // An address is four lines of two fields: street address; its postcode and city; postal
        // address; its postcode and city.
        internal static string[][] Adresse(JToken rad) =>
            (rad["address"] ?? JArray.Parse("[['',''],['',''],['',''],['','']]")).ToObject<string[][]>();
    }

    // Archive searches: every restriction must hold (AND). Operators: "=" or "equals", "begins",
    // "contains", without regard to case; the fields address1, zipcode and city read the street address; on a column whose name holds "phone" only the digits are
    // compared. A column is "table.field" or "field"; "contact.name" on a person row reads the
    // person's contact. The table is chosen by the provider ("AllUsers": associate; a name holding
    // "person" or "contact": that table; else, as for "Dynamic", the table of the first restriction).
    internal class SoTreff
    {
        internal int Nokkel;
        internal Dictionary<string, string> Kolonner;
    }

    internal static class SoFinn
    {
        internal static List<SoTreff> Finn(string provider, List<(string navn, string op, string[] verdier)> restriksjoner, string[] kolonner, int antall, int side)
        {
            JObject data = SoLagring.Les();
            string p = provider.ToLowerInvariant();
            string tabell = p == "allusers" ? "associate" : p.Contains("person") ? "person" : p.Contains("contact") ? "contact"
                : (restriksjoner.Select(r => r.navn).FirstOrDefault() ?? kolonner[0]).Split('.')[0];
            return SoLagring.Tabell(data, tabell)
                .Where(rad => restriksjoner.All(r => Holder(Verdier(data, tabell, rad, r.navn), r.navn, r.op, r.verdier)))
                .Skip((int)Math.Min(int.MaxValue, (long)side * antall)).Take(antall)
                .Select(rad => new SoTreff
                {
                    Nokkel = (int?)rad[tabell + "_id"] ?? 0,
                    Kolonner = (kolonner ?? ((JObject)rad).Properties().Select(f => f.Name).Where(n => n != "password").ToArray())
                        .ToDictionary(k => k, k => string.Join(", ", Verdier(data, tabell, rad, k).Select(Vis).Where(v => v != "")))
                }).ToList();
        }

        static IEnumerable<JToken> Verdier(JObject data, string tabell, JToken rad, string kolonne)
        {
            string[] deler = kolonne.Split('.');
            string felt = deler[deler.Length - 1] == "userName" ? "name" : deler[deler.Length - 1];
            if (deler.Length == 2 && deler[0] != tabell)
                rad = SoLagring.Tabell(data, deler[0]).FirstOrDefault(r => JToken.DeepEquals(r[deler[0] + "_id"], rad[deler[0] + "_id"]));
            JToken verdi = felt == "password" ? null : rad?[felt];
            // Gateadressen: address1, zipcode, city
            int[] adr = felt == "address1" ? new[] { 0, 0 } : felt == "zipcode" ? new[] { 1, 0 } : felt == "city" ? new[] { 1, 1 } : null;
            if (adr != null && rad != null) verdi = SoLagring.Adresse(rad)[adr[0]][adr[1]];
            return verdi is JArray liste ? liste : verdi == null ? Enumerable.Empty<JToken>() : new[] { verdi };
        }

        // Integers show as "[I:n]"; an address line shows its fields separated by a space.
        static string Vis(JToken verdi) => verdi.Type == JTokenType.Integer ? "[I:" + verdi + "]"
            : verdi is JArray felt ? string.Join(" ", felt.Values<string>()).Trim() : (string)verdi;

        static bool Holder(IEnumerable<JToken> verdier, string kolonne, string op, string[] sokt)
        {
            bool telefon = kolonne.ToLowerInvariant().Contains("phone");
            Func<string, string> norm = s => telefon ? new string((s ?? "").Where(char.IsDigit).ToArray()) : (s ?? "").ToLowerInvariant();
            return verdier.Any(v => sokt.Any(s =>
            {
                string a = norm((string)v), b = norm(s);
                switch (op.ToLowerInvariant())
                {
                    case "=": case "equals": return a == b;
                    case "begins": return a.StartsWith(b);
                    case "contains": return a.Contains(b);
                    default: throw new NotSupportedException("Operator " + op);
                }
            }));
        }
    }
}

namespace SuperOffice.Data
{
    public enum InterRestrictionOperator { And }

    // Common is the definition level 2 (the whole installation); Undefined takes the value that
    // applies to the signed-in user.
    public enum PreferenceLevel { Undefined = 0, Common = 2 }
}

namespace SuperOffice.CRM.Services
{
    public class ArchiveRestrictionInfo
    {
        public ArchiveRestrictionInfo() { }

        public ArchiveRestrictionInfo(string name, string op, params string[] values)
        {
            Name = name;
            Operator = op;
            Values = values;
        }

        public string Name { get; set; }
        public SuperOffice.Data.InterRestrictionOperator InterOperator { get; set; }
        public string Operator { get; set; }
        public string[] Values { get; set; }
    }

    public class ArchiveColumnData
    {
        public string DisplayValue { get; set; }
    }

    public class ArchiveListItem
    {
        public Dictionary<string, ArchiveColumnData> ColumnData { get; set; }
    }

    public class FindResults
    {
        public int RowCount { get; set; }
        public ArchiveListItem[] ArchiveRows { get; set; }
    }

    public class FindAgent : IDisposable
    {
        public FindResults FindFromRestrictionsColumns(ArchiveRestrictionInfo[] restrictions, string providerName, string[] columns, int pageSize, int pageNumber)
        {
            SoLagring.KreverSesjon();
            ArchiveListItem[] rader = SoFinn.Finn(providerName, restrictions.Select(r => (r.Name, r.Operator, r.Values)).ToList(), columns, pageSize, pageNumber)
                .Select(t => new ArchiveListItem { ColumnData = t.Kolonner.ToDictionary(k => k.Key, k => new ArchiveColumnData { DisplayValue = k.Value }) })
                .ToArray();
            return new FindResults { RowCount = rader.Length, ArchiveRows = rader };
        }

        public void Dispose() { }
    }

    public class EntityElement
    {
        public string Value { get; set; }

        internal static EntityElement[] Fra(JToken liste) =>
            (liste ?? new JArray()).Select(v => new EntityElement { Value = (string)v }).ToArray();
    }

    public class Associate
    {
        internal int AssociateId;
        public string FullName { get; set; }
        public int PersonId { get; set; }
    }

    public class AssociateAgent : IDisposable
    {
        // Null when no associate is that person.
        public Associate GetAssociateByPersonId(int personId)
        {
            SoLagring.KreverSesjon();
            JToken a = SoLagring.Tabell(SoLagring.Les(), "associate").FirstOrDefault(r => (int?)r["person_id"] == personId);
            return a == null ? null : new Associate { AssociateId = (int)a["associate_id"], FullName = (string)a["fullname"], PersonId = personId };
        }

        public void Dispose() { }
    }

    public class Country
    {
        public int CountryId { get; set; }
    }

    public class LocalizedField
    {
        public string Value { get; set; }
    }

    public class Address
    {
        public LocalizedField[][] LocalizedAddress { get; set; }
    }

    public class ContactEntity
    {
        public int ContactId { get; set; }
        public string Name { get; set; }
        public string OrgNr { get; set; }
        public EntityElement[] Phones { get; set; }
        public EntityElement[] Emails { get; set; }
        public EntityElement[] Urls { get; set; }
        public object Business { get; set; }
        public Country Country { get; set; }
        public Associate Associate { get; set; }
        public Address Address { get; set; }

        internal static ContactEntity Fra(JToken rad) => new ContactEntity
        {
            ContactId = (int?)rad["contact_id"] ?? 0,
            Name = (string)rad["name"],
            OrgNr = (string)rad["orgnr"],
            Phones = EntityElement.Fra(rad["phone"]),
            Emails = EntityElement.Fra(rad["email"]),
            Urls = EntityElement.Fra(rad["url"]),
            Country = new Country { CountryId = (int?)rad["country_id"] ?? 0 },
            Address = new Address { LocalizedAddress = SoLagring.Adresse(rad).Select(l => l.Select(f => new LocalizedField { Value = f }).ToArray()).ToArray() }
        };

        internal JObject Rad() => new JObject
        {
            ["contact_id"] = ContactId,
            ["name"] = Name,
            ["orgnr"] = OrgNr,
            ["phone"] = SoLagring.Liste(Phones?.Select(e => e.Value)),
            ["email"] = SoLagring.Liste(Emails?.Select(e => e.Value)),
            ["url"] = SoLagring.Liste(Urls?.Select(e => e.Value)),
            ["country_id"] = Country?.CountryId,
            ["associate_id"] = Associate?.AssociateId,
            ["address"] = JArray.FromObject(Address.LocalizedAddress.Select(l => l.Select(f => f.Value)))
        };
    }

    public class ContactAgent : IDisposable
    {
        public ContactEntity CreateDefaultContactEntity()
        {
            SoLagring.KreverSesjon();
            return ContactEntity.Fra(new JObject());
        }

        public ContactEntity SaveContactEntity(ContactEntity entity)
        {
            SoLagring.KreverSesjon();
            return ContactEntity.Fra(SoLagring.Lagre("contact", entity.Rad()));
        }

        public void Dispose() { }
    }

    public class SelectableMDOListItem
    {
        internal string Name;
        public bool Selected { get; set; }
    }

    public class PersonEntity
    {
        internal int ContactId;
        public int PersonId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public EntityElement[] MobilePhones { get; set; }
        public EntityElement[] Emails { get; set; }
        public Associate Associate { get; set; }
        public SelectableMDOListItem[] Interests { get; set; }

        // The interests offered are the data file's "interest" list; those the person holds are selected.
        internal static PersonEntity Fra(JToken rad, JObject data) => new PersonEntity
        {
            ContactId = (int?)rad["contact_id"] ?? 0,
            PersonId = (int?)rad["person_id"] ?? 0,
            Firstname = (string)rad["firstname"],
            Lastname = (string)rad["lastname"],
            MobilePhones = EntityElement.Fra(rad["mobilephone"]),
            Emails = EntityElement.Fra(rad["email"]),
            Interests = SoLagring.Tabell(data, "interest").Select(i => new SelectableMDOListItem
            {
                Name = (string)i,
                Selected = (rad["interests"] ?? new JArray()).Any(v => (string)v == (string)i)
            }).ToArray()
        };

        internal JObject Rad() => new JObject
        {
            ["person_id"] = PersonId,
            ["contact_id"] = ContactId,
            ["firstname"] = Firstname,
            ["lastname"] = Lastname,
            ["mobilephone"] = SoLagring.Liste(MobilePhones?.Select(e => e.Value)),
            ["email"] = SoLagring.Liste(Emails?.Select(e => e.Value)),
            ["associate_id"] = Associate?.AssociateId,
            ["interests"] = SoLagring.Liste(Interests?.Where(i => i.Selected).Select(i => i.Name))
        };
    }

    public class PersonAgent : IDisposable
    {
        public PersonEntity CreateDefaultByContactId(int contactId)
        {
            SoLagring.KreverSesjon();
            return PersonEntity.Fra(new JObject { ["contact_id"] = contactId }, SoLagring.Les());
        }

        public PersonEntity SavePersonEntity(PersonEntity entity)
        {
            SoLagring.KreverSesjon();
            return PersonEntity.Fra(SoLagring.Lagre("person", entity.Rad()), SoLagring.Les());
        }

        public void Dispose() { }
    }

    public class Preference
    {
        public string RawValue { get; set; }
    }

    public class PreferenceAgent : IDisposable
    {
        // The value at the highest level that applies to the signed-in user: level 5 rows are owned
        // by the associate, level 4 rows by the group, lower levels by 0. RawValue is "" when none is set.
        public Preference GetPreferenceByName(string prefSection, string prefKey, SuperOffice.Data.PreferenceLevel level)
        {
            SoLagring.KreverSesjon();
            SoPrincipal bruker = SoContext.CurrentIdentity;
            JToken rad = SoLagring.Tabell(SoLagring.Les(), "userpreference")
                .Where(r => (string)r["prefsection"] == prefSection && (string)r["prefkey"] == prefKey)
                .Where(r => level == SuperOffice.Data.PreferenceLevel.Undefined || (int)r["deflevel"] == (int)level)
                .Where(r => (int)r["owner_id"] == ((int)r["deflevel"] == 5 ? bruker.AssociateId : (int)r["deflevel"] == 4 ? bruker.GroupId : 0))
                .OrderByDescending(r => (int)r["deflevel"]).FirstOrDefault();
            return new Preference { RawValue = (string)rad?["prefvalue"] ?? "" };
        }

        public void Dispose() { }
    }
}

namespace SuperOffice.SuperID.Client.Tokens
{
    public class SuperIdToken { }
}

namespace SuperOffice.SuperId.WinClient.Contracts
{
    public class AuthenticationResponse
    {
        public List<ClaimInfo> Claims { get; set; } = new List<ClaimInfo>();
    }

    public class ClaimInfo
    {
        public string ClaimType { get; set; }
        public object Resource { get; set; }
    }
}
