// Stand-in for Teamdata's member lookup at teamdata.crm.example (spesialCrmWeburl + the number, e.g.
// https://teamdata.crm.example/medlem/telefon/91234567): the member with that phone number from
// stubs/data/teamdata/medlemmer.json, as one JSON object with MemberNumber, MemberUrl, Name, MemberType and
// AccountStatus in that order; for an unknown number the answer holds no member (no MemberNumber), which the
// program reads as no hit.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ZenneLin.Server
{
    public static class Teamdata
    {
        public class Medlem
        {
            public int MemberNumber, AccountStatus;
            public string MemberUrl, Name, MemberType;
            public string[] Telefon = new string[0];
        }

        public static void Registrer() => Tjener.Rute("/medlem/telefon/", Oppslag, "teamdata.crm.example");

        static void Oppslag(Foresporsel f)
        {
            string nummer = f.Sti.Substring("/medlem/telefon/".Length);
            var medlemmer = JsonConvert.DeserializeObject<List<Medlem>>(File.ReadAllText(Path.Combine(Tjener.Data, "teamdata", "medlemmer.json")));
            Medlem m = medlemmer.FirstOrDefault(x => x.Telefon.Contains(nummer));
            if (m == null) f.Svar(200, "application/json", "{\"Message\":\"Ingen medlem med telefon " + nummer + "\"}");
            else f.Svar(200, "application/json", JsonConvert.SerializeObject(new { m.MemberNumber, m.MemberUrl, m.Name, m.MemberType, m.AccountStatus }));
        }
    }
}
