// Stand-in for the SuperOffice WebApi client library (SuperOffice.WebApi, .Agents, .Data), which no
// package serves. The agents work on the same data file as the NetServer stand-in
// (SuperOffice.NetServer.cs) instead of calling SuperOffice Online; each call needs the access token
// that the program got from the sign-in, as the service would.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using SuperOffice.WebApi.Data;

namespace SuperOffice.WebApi
{
    public enum OnlineEnvironment { SOD }

    public class AuthorizationAccessToken
    {
        internal readonly string AccessToken;

        public AuthorizationAccessToken(string accessToken, OnlineEnvironment environment)
        {
            AccessToken = accessToken;
        }
    }

    // The stand-in keeps its data locally, so the tenant's base URL is not used.
    public class WebApiOptions
    {
        public WebApiOptions(string baseUrl) { }

        public AuthorizationAccessToken Authorization { get; set; }

        internal void KreverToken()
        {
            if (string.IsNullOrEmpty(Authorization?.AccessToken))
                throw new UnauthorizedAccessException("401 Unauthorized: access token mangler");
        }
    }

    public class RequestOptions { }
}

namespace SuperOffice.WebApi.Data
{
    public class EntityElement
    {
        public string Value { get; set; }

        internal static EntityElement[] Fra(JToken liste) =>
            (liste ?? new JArray()).Select(v => new EntityElement { Value = (string)v }).ToArray();
    }

    public class StructuredAddress
    {
        public string Address1 { get; set; }
        public string Zipcode { get; set; }
        public string City { get; set; }
    }

    public class Address
    {
        public StructuredAddress Street { get; set; }
        public StructuredAddress Postal { get; set; }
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
        public Address Address { get; set; }

        internal static ContactEntity Fra(JToken rad)
        {
            string[][] a = SoLagring.Adresse(rad);
            return new ContactEntity
            {
                ContactId = (int)rad["contact_id"],
                Name = (string)rad["name"],
                OrgNr = (string)rad["orgnr"],
                Phones = EntityElement.Fra(rad["phone"]),
                Emails = EntityElement.Fra(rad["email"]),
                Urls = EntityElement.Fra(rad["url"]),
                Address = new Address
                {
                    Street = new StructuredAddress { Address1 = a[0][0], Zipcode = a[1][0], City = a[1][1] },
                    Postal = new StructuredAddress { Address1 = a[2][0], Zipcode = a[3][0], City = a[3][1] }
                }
            };
        }

        internal JObject Rad()
        {
            StructuredAddress s = Address?.Street ?? new StructuredAddress(), p = Address?.Postal ?? new StructuredAddress();
            return new JObject
            {
                ["contact_id"] = ContactId,
                ["name"] = Name,
                ["orgnr"] = OrgNr,
                ["phone"] = SoLagring.Liste(Phones?.Select(e => e.Value)),
                ["email"] = SoLagring.Liste(Emails?.Select(e => e.Value)),
                ["url"] = SoLagring.Liste(Urls?.Select(e => e.Value)),
                ["address"] = JArray.FromObject(new[] { new[] { s.Address1 ?? "", "" }, new[] { s.Zipcode ?? "", s.City ?? "" },
                    new[] { p.Address1 ?? "", "" }, new[] { p.Zipcode ?? "", p.City ?? "" } })
            };
        }
    }

    public class PersonEntity
    {
        internal int ContactId;
        public int PersonId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public EntityElement[] MobilePhones { get; set; }
        public EntityElement[] Emails { get; set; }

        internal static PersonEntity Fra(JToken rad) => new PersonEntity
        {
            ContactId = (int?)rad["contact_id"] ?? 0,
            PersonId = (int?)rad["person_id"] ?? 0,
            Firstname = (string)rad["firstname"],
            Lastname = (string)rad["lastname"],
            MobilePhones = EntityElement.Fra(rad["mobilephone"]),
            Emails = EntityElement.Fra(rad["email"])
        };

        internal JObject Rad() => new JObject
        {
            ["person_id"] = PersonId,
            ["contact_id"] = ContactId,
            ["firstname"] = Firstname,
            ["lastname"] = Lastname,
            ["mobilephone"] = SoLagring.Liste(MobilePhones?.Select(e => e.Value)),
            ["email"] = SoLagring.Liste(Emails?.Select(e => e.Value))
        };
    }

    public class ArchiveColumnData
    {
        public string DisplayValue { get; set; }
    }

    public class ArchiveListItem
    {
        public int PrimaryKey { get; set; }
        public System.Collections.Generic.Dictionary<string, ArchiveColumnData> ColumnData { get; set; }
    }

    public class FindResults
    {
        public ArchiveListItem[] ArchiveRows { get; set; }
    }

    // An activity type from the data file's "task" list.
    public class Task
    {
        public int Id { get; set; }
        public string Value { get; set; }
    }
}

namespace SuperOffice.WebApi.Agents
{
    public class ContactAgent
    {
        readonly WebApiOptions options;

        public ContactAgent(WebApiOptions options)
        {
            this.options = options;
        }

        public System.Threading.Tasks.Task<ContactEntity> SaveContactEntityAsync(ContactEntity entity)
        {
            options.KreverToken();
            // The returned task has already completed, since the data is read and saved in memory
            // at once; the real client only completes its task after the HTTP call to the service
            // answers.
            return System.Threading.Tasks.Task.FromResult(ContactEntity.Fra(SoLagring.Lagre("contact", entity.Rad())));
        }
    }

    public class PersonAgent
    {
        readonly WebApiOptions options;

        public PersonAgent(WebApiOptions options)
        {
            this.options = options;
        }

        public System.Threading.Tasks.Task<PersonEntity> CreateDefaultByContactIdAsync(int contactId)
        {
            options.KreverToken();
            // This stub builds the default person locally with only ContactId and empty lists, and
            // never checks that the contact exists; the real agent asks the service for its
            // default entity.
            return System.Threading.Tasks.Task.FromResult(new PersonEntity { ContactId = contactId, MobilePhones = new EntityElement[0], Emails = new EntityElement[0] });
        }

        public System.Threading.Tasks.Task<PersonEntity> SavePersonEntityAsync(PersonEntity entity)
        {
            options.KreverToken();
            return System.Threading.Tasks.Task.FromResult(PersonEntity.Fra(SoLagring.Lagre("person", entity.Rad())));
        }
    }

    public class FindAgent
    {
        readonly WebApiOptions options;

        public FindAgent(WebApiOptions options)
        {
            this.options = options;
        }

        // restriction: one or more "column operator 'value'" joined by "and", e.g.
        // "userName begins 'ola'"; the search is that of the NetServer stand-in.
        public System.Threading.Tasks.Task<FindResults> FindFromRestrictions2Async(string restriction, string providerName, int pageSize, int pageNumber) =>
            FindFromRestrictionsColumns2Async(restriction, null, providerName, pageSize, pageNumber);

        // columns: comma-separated, as the NetServer FindAgent takes them; null gives every field of the row.
        public System.Threading.Tasks.Task<FindResults> FindFromRestrictionsColumns2Async(string restriction, string columns, string providerName, int pageSize, int pageNumber)
        {
            options.KreverToken();
            // Only "column operator 'value'" triples are picked out, and all of them must hold, so
            // any other words, "or" included, are skipped; the real service reads the whole
            // restriction string. For example, "name begins 'a' or name begins 'b'" acts here as
            // both restrictions joined by "and".
            var restriksjoner = Regex.Matches(restriction, @"(\S+)\s+(\S+)\s+'((?:[^']|'')*)'").Cast<Match>()
                .Select(m => (m.Groups[1].Value, m.Groups[2].Value, new[] { m.Groups[3].Value.Replace("''", "'") })).ToList();
            return System.Threading.Tasks.Task.FromResult(new FindResults
            {
                ArchiveRows = SoFinn.Finn(providerName, restriksjoner, columns?.Split(','), pageSize, pageNumber)
                    .Select(t => new ArchiveListItem { PrimaryKey = t.Nokkel, ColumnData = t.Kolonner.ToDictionary(k => k.Key, k => new ArchiveColumnData { DisplayValue = k.Value }) })
                    .ToArray()
            });
        }
    }

    public class ListAgent
    {
        readonly WebApiOptions options;

        public ListAgent(WebApiOptions options)
        {
            this.options = options;
        }

        public System.Threading.Tasks.Task<Task[]> GetTasksAsync(RequestOptions options)
        {
            this.options.KreverToken();
            return System.Threading.Tasks.Task.FromResult(SoLagring.Tabell(SoLagring.Les(), "task")
                .Select(t => new Task { Id = (int)t["task_id"], Value = (string)t["name"] }).ToArray());
        }
    }
}
