/*
 * Looks up a phone number in HubSpot and records up to three hits for the current call, and also
 * declares the JSON shapes for HubSpot engagements and Salesforce contacts and accounts. The
 * lookup first calls nullstillCrmTreff to clear the shared hit arrays and text lines. It then
 * searches contacts and companies through hubspotSokAsync and passes each hit to lagreCrmTreff,
 * which fills the next free slot and refuses the fourth. Last, lagreCrmSamtaletreff copies slot 0
 * onto the call given by samtaleId. crmAktiv stays true from the reset until the lookup returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// JSON shape with a nested engagement object that holds a numeric id; the lowercase
        /// property names match the JSON keys.
        /// </summary>
        public class HSEngagementRootobject
        {
            public HSEngagement engagement { get; set; }
        }

        public class HSEngagement
        {
            public long id { get; set; }
        }

        /// <summary>
        /// Wrapper for a Salesforce query reply whose records array holds the contacts.
        /// </summary>
        public class SalesforceRootContacts
        {
            public List<SalesforceContact> records { get; set; }
        }

        public class SalesforceContact
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string AccountId { get; set; }
        }

        /// <summary>
        /// Wrapper for a Salesforce query reply whose records array holds the accounts.
        /// </summary>
        public class SalesforceRootAccounts
        {
            public List<SalesforceAccount> records { get; set; }
        }

        public class SalesforceAccount
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string ShippingStreet { get; set; }
            public string ShippingPostalCode { get; set; }
            public string ShippingCity { get; set; }
        }

        // Oppslag i HubSpot på nummeret: kontakter (telefon og mobil), så firma (telefon). HubSpot har nummeret uten
        // landskode og formatering i hs_searchable_calculated_*. Fyller crmId/crmPerson/crmFirma/crmNavn (maks 3 treff)
        // og tekstlinjene i samtalevinduet; gir 0 når ingen treff, 2 når siste treff er en person og 1 når det er et firma
        async Task<int> lookupCrmDatabaseHubspotAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            // Names the step reached, so the exception log shows where the lookup failed.
            string status = "1";
            int resultat = 0;
            // Counts every contact and company returned, including hits past the third that
            // lagreCrmTreff refuses, so the count passed to lagreCrmSamtaletreff can exceed three.
            int antall = 0;
            try
            {
                nullstillCrmTreff();
                logg("lookupCrmDatabase:Hubspot");
                // A number of five characters or fewer skips both searches, but still reaches
                // lagreCrmSamtaletreff with antall 0, which clears the call's CRM id.
                if (crmOppslagUrl.Length < 6)
                {
                    logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                }
                else
                {
                    status = "2";
                    // Refreshes the token when it expires within 30 seconds, before the bearer
                    // header below copies it.
                    if (HSexpires < DateTime.Now.AddSeconds(30)) await HubspotAccessToken();
                    // One client carries the bearer header for both searches and for every
                    // company-name request.
                    using (HttpClient httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + HSaccessToken);
                        JArray kontakter = await hubspotSokAsync(httpClient, "contacts", crmOppslagUrl, new[] { "hs_searchable_calculated_phone_number", "hs_searchable_calculated_mobile_number" }, new[] { "firstname", "lastname", "associatedcompanyid" });
                        foreach (JToken kontakt in kontakter)
                        {
                            antall++;
                            status = "3";
                            // A missing name property casts to null and concatenates as empty, so
                            // firstname "A" with no lastname gives "A " and then "A" after Trim.
                            string navn = ((string)kontakt["properties"]["firstname"] + " " + (string)kontakt["properties"]["lastname"]).Trim();
                            string firmaId = (string)kontakt["properties"]["associatedcompanyid"] ?? "";
                            string firmanavn = "";
                            logg("lookupCrmDatabase:Hubspot kontakt " + kontakt["id"] + " " + navn + " associatedcompanyid: " + firmaId);
                            // Fetches the company name only while a slot is free, because
                            // lagreCrmTreff refuses the hit anyway once three are stored.
                            if (firmaId != "" && crmAntallTreff < 3)
                            {
                                HttpResponseMessage response = await httpClient.GetAsync("https://api.hubapi.com/crm/v3/objects/companies/" + firmaId + "?properties=name");
                                string responseContent = await response.Content.ReadAsStringAsync();
                                // When the fetch fails, firmanavn stays empty, so crmNavn holds
                                // just the person's name.
                                if (response.IsSuccessStatusCode) firmanavn = (string)JObject.Parse(responseContent)["properties"]["name"] ?? "";
                                else logg("Error Hubspot Company: " + response.ReasonPhrase + " " + responseContent);
                            }
                            // resultat reports the type of the last stored hit, so a company
                            // stored later below replaces this 2 with 1.
                            if (lagreCrmTreff((string)kontakt["id"], true, firmaId, navn, firmanavn, "", vanlig1881oppslag)) resultat = 2;
                        }
                        status = "4";
                        // Companies are searched even after the contacts filled all three slots;
                        // those extra hits only raise antall.
                        JArray firmaer = await hubspotSokAsync(httpClient, "companies", crmOppslagUrl, new[] { "hs_searchable_calculated_phone_number" }, new[] { "name", "address", "zip", "city" });
                        foreach (JToken firma in firmaer)
                        {
                            antall++;
                            JToken p = firma["properties"];
                            logg("lookupCrmDatabase:Hubspot firma " + firma["id"] + " " + p["name"]);
                            // For a company, linje3 is the address and linje4 is zip and city; zip
                            // "0150" with no city gives "0150" after Trim.
                            if (lagreCrmTreff((string)firma["id"], false, "", (string)p["name"] ?? "", (string)p["address"] ?? "", ((string)p["zip"] + " " + (string)p["city"]).Trim(), vanlig1881oppslag)) resultat = 1;
                        }
                    }
                }
                status = "5";
                lagreCrmSamtaletreff(samtaleId, antall);
                if (antall == 0) resultat = 0;
            }
            catch (Exception ee)
            {
                // After an exception, resultat keeps what the hits stored before it set. If the
                // failure came before step 5, the call's CRM id is not updated.
                logg("Exception Message (lookupCrmDatabaseHubspot:(" + status + ")): " + ee.Message);
            }
            // Cleared on every path, the exception path included.
            crmAktiv = false;
            return resultat;
        }

        // Søk i HubSpot: ett filter (EQ nummer) per egenskap, hver i sin filterGroup (eller)
        async Task<JArray> hubspotSokAsync(HttpClient httpClient, string objekttype, string nummer, string[] egenskaper, string[] felter)
        {
            // Serializes to filterGroups holding one EQ filter each, so a record matches when any
            // listed property equals the number; @operator becomes the JSON key "operator".
            var sok = new
            {
                filterGroups = egenskaper.Select(e => new { filters = new[] { new { propertyName = e, @operator = "EQ", value = nummer } } }),
                properties = felter,
                limit = 10
            };
            HttpResponseMessage response = await httpClient.PostAsync("https://api.hubapi.com/crm/v3/objects/" + objekttype + "/search", new StringContent(JsonConvert.SerializeObject(sok), Encoding.UTF8, "application/json"));
            string responseContent = await response.Content.ReadAsStringAsync();
            logg(responseContent);
            // On failure, an empty array comes back, so the caller's loop runs zero times and no
            // exception is raised for an HTTP error.
            if (response.IsSuccessStatusCode) return (JArray)JObject.Parse(responseContent)["results"];
            logg("Hubspot " + objekttype + " search: " + response.ReasonPhrase);
            return new JArray();
        }

        // Starten av et CRM-oppslag: tømmer treffene og tekstlinjene
        void nullstillCrmTreff()
        {
            txt1881tekst2 = "";
            txt1881tekst3 = "";
            txt1881tekst4 = "";
            // Only crmId and crmInfofelter are blanked here. crmPerson, crmFirma and crmNavn are
            // overwritten as slots fill, and lagreCrmSamtaletreff reads slot 0 only when a hit was
            // stored.
            for (int i = 0; i < 5; i++) crmId[i] = "";
            for (int i = 0; i < 6; i++) crmInfofelter[i] = "";
            crmAntallTreff = 0;
            crmAktiv = true;
        }

        // Lagrer ett treff som lookupCrmDatabaseSalesforceAsync gjør: navn (og firma for en person) i crmNavn og
        // tekstlinjene; for et firma er linje3 og linje4 adresse og postnummer/sted. Gir false når det er for mange treff.
        // Brukes av alle CRM-oppslagene (HubSpot, Zendesk, SuperOffice, Dynamics, Lime)
        bool lagreCrmTreff(string id, bool person, string firmaId, string navn, string linje3, string linje4, bool vanlig1881oppslag)
        {
            if (crmAntallTreff >= 3)
            {
                logg("lookupCrmDatabase: For mange treff, vises ikke.");
                return false;
            }
            // The post-increment turns the count into slot index 0, 1 or 2 and raises the count in
            // one step.
            int i = crmAntallTreff++;
            crmId[i] = id;
            crmPerson[i] = person;
            crmFirma[i] = firmaId;
            // For a person with a company name, the two are joined, so navn "N" and linje3 "F"
            // give "N F"; a company keeps just its name.
            crmNavn[i] = person && linje3 != "" ? navn + " " + linje3 : navn;
            if (vanlig1881oppslag)
            {
                if (i == 0)
                {
                    txt1881tekst2 = navn;
                    txt1881tekst3 = linje3;
                    txt1881tekst4 = linje4;
                }
                else if (i == 1)
                {
                    txt1881tekst2 = txt1881tekst2 + " " + txt1881tekst3;
                    txt1881tekst3 = crmNavn[i];
                    txt1881tekst4 = "";
                }
                else txt1881tekst4 = crmNavn[i];
            }
            logg("lookupCrmDatabase: " + (person ? "Person" : "Firma") + " crmAntallTreff: " + crmAntallTreff + " id: " + id);
            return true;
        }

        // Slutten av et CRM-oppslag: første treff (eller ingen) blir samtalens CRM-id
        void lagreCrmSamtaletreff(int samtaleId, int antall)
        {
            logg(antall > 0 ? "lookupCrmDatabase:resultat: Funnet " + antall : "lookupCrmDatabase:resultat: Ikke funnet");
            // Writes "1" for a person and "0" for a company; with no hits, both the id and the
            // type become empty.
            string id = antall > 0 ? crmId[0] : "";
            string person = antall > 0 ? (crmPerson[0] ? "1" : "0") : "";
            // Only call ids 1, 2 and 9 are stored; any other samtaleId leaves every call's CRM
            // fields unchanged.
            if (samtaleId == 1) { samtale1crmId = id; samtale1crmPerson = person; }
            else if (samtaleId == 2) { samtale2crmId = id; samtale2crmPerson = person; }
            else if (samtaleId == 9) { samtale9crmId = id; samtale9crmPerson = person; }
        }
    }
}
