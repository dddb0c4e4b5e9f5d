/*
 * Looks up callers in Zendesk by phone number, creates a ticket for a call, and opens that ticket.
 * The lookup clears earlier hits and stores new ones through the shared hit helpers. It also
 * resets ZendeskTicketOpprettet, so each call can get one ticket. zendeskOpprettSak reads those
 * stored hits when it is given no id. It opens the new ticket either in the browser or through the
 * local WebSocket server. That server must already be running for the broadcast to reach any agent
 * app.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp.Server;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Json.NET maps count and results onto the search response fields of the same names.
        /// </summary>
        public class ZendeskServiceUserRootobject
        {
            public int count { get; set; }
            public List<ZendeskServiceUser> results { get; set; }
        }

        // Meldingstjeneren som agentens Zendesk-app kobler seg til (ws://127.0.0.1:ZendeskMeldingsport/); den får
        // "user:{id}", "organization:{id}" og "ticket:{id}" for det som skal åpnes
        static WebSocketServer ZendeskMeldingstjener;
        /// <summary>
        /// This is read only when the server is created, so a change must come before
        /// startZendeskMeldingstjener runs.
        /// </summary>
        public static int ZendeskMeldingsport = 8791;

        /// <summary>
        /// Each connecting agent app gets a session on "/". This class only logs the connection,
        /// and all traffic goes out by broadcast.
        /// </summary>
        class ZendeskKlient : WebSocketBehavior
        {
            protected override void OnOpen() => logg("Zendesk klient tilkoblet: " + Context.UserEndPoint);
        }

        // Startes ved oppstart når Zendesk-kortet skal vises i agentens app (CrmZdTicket)
        public void startZendeskMeldingstjener()
        {
            try
            {
                // A second call keeps the running server instead of binding the port again.
                if (ZendeskMeldingstjener != null) return;
                // Binding to the loopback address accepts only local connections, and false
                // selects plain ws without TLS.
                ZendeskMeldingstjener = new WebSocketServer(IPAddress.Loopback, ZendeskMeldingsport, false);
                ZendeskMeldingstjener.AddWebSocketService<ZendeskKlient>("/");
                ZendeskMeldingstjener.Start();
                logg("Zendesk meldingstjener startet på port " + ZendeskMeldingsport);
            }
            catch (Exception ee)
            {
                // A failure here is only logged, and ZendeskSendMessageToAllClients then drops its
                // messages.
                logg("Exception Message (startZendeskMeldingstjener): " + ee.Message);
            }
        }

        // Oppslag i Zendesk på nummeret: sluttbrukere som personer, med organisasjonen som firma. Fyller
        // crmId/crmPerson/crmFirma/crmNavn (maks 3 treff) og tekstlinjene; gir 0 når ingen treff, ellers 2
        async Task<int> lookupCrmDatabaseZendeskServiceAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            // Shows in the exception log how far the lookup got: 1 before the search, 2 during the
            // search request, 3 inside the user loop, and 4 while saving the call's hit count.
            string status = "1";
            int resultat = 0;
            int antall = 0;
            try
            {
                // Clears earlier hits and lets the next zendeskOpprettSak create a ticket for this
                // call.
                nullstillCrmTreff();
                ZendeskTicketOpprettet = false;
                logg("lookupCrmDatabase:Zendesk");
                // A number such as "12345" sends no request, but lagreCrmSamtaletreff still runs
                // below with a count of 0.
                if (crmOppslagUrl.Length < 6)
                {
                    logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                }
                else
                {
                    using (HttpClient httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + ZendeskServiceAccessToken);
                        httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                        // The * before the number lets stored phone values with extra leading
                        // characters also match.
                        string apiUrl = "https://" + ZendeskServiceUri + "/api/v2/search?query=type:user role:end-user phone:*" + crmOppslagUrl;
                        logg("Zendesk søk: " + apiUrl);
                        status = "2";
                        HttpResponseMessage response = await httpClient.GetAsync(apiUrl);
                        string responseContent = await response.Content.ReadAsStringAsync();
                        logg(responseContent);
                        // On failure antall stays 0, so the result is 0.
                        if (response.IsSuccessStatusCode)
                        {
                            ZendeskServiceUserRootobject details = JsonConvert.DeserializeObject<ZendeskServiceUserRootobject>(responseContent);
                            // antall counts every returned user, including those beyond the stored
                            // hits, and that total goes to lagreCrmSamtaletreff.
                            foreach (ZendeskServiceUser user in details.results)
                            {
                                antall++;
                                status = "3";
                                string firmanavn = "";
                                string firmaId = user.organization_id ?? "";
                                // The organization is fetched only while fewer than three hits are
                                // stored, so no requests are spent on users beyond that.
                                if (firmaId != "" && crmAntallTreff < 3)
                                {
                                    response = await httpClient.GetAsync("https://" + ZendeskServiceUri + "/api/v2/organizations/" + firmaId + ".json");
                                    responseContent = await response.Content.ReadAsStringAsync();
                                    // This reuses the client and its bearer header. On failure the
                                    // hit keeps the organization id with an empty company name.
                                    if (response.IsSuccessStatusCode) firmanavn = (string)JObject.Parse(responseContent)["organization"]["name"] ?? "";
                                    else logg("Error Zendesk organization: " + response.ReasonPhrase + " " + responseContent);
                                }
                                // Stores the user as a person hit, with its organization as the
                                // company. resultat becomes 2 once any store succeeds.
                                if (lagreCrmTreff(user.id.ToString(), true, firmaId, user.name ?? "", firmanavn, "", vanlig1881oppslag)) resultat = 2;
                            }
                        }
                        else logg("Zendesk search: " + response.ReasonPhrase);
                    }
                }
                // Reached after a short number, a failed search or a full loop alike.
                status = "4";
                lagreCrmSamtaletreff(samtaleId, antall);
                if (antall == 0) resultat = 0;
            }
            catch (Exception ee)
            {
                logg("Exception Message (lookupCrmDatabaseZendesk:(" + status + ")): " + ee.Message);
            }
            // Cleared outside the try, so it is reset even when the lookup throws.
            crmAktiv = false;
            // An exception thrown after a hit was stored still returns 2.
            return resultat;
        }

        // Oppretter en sak (ticket) for samtalen på treffet og åpner den; med tom _crmId brukes første treff
        // (kontakten som nettopp ble opprettet). Én sak per samtale: ZendeskTicketOpprettet nullstilles ved hvert oppslag
        async void zendeskOpprettSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            logg("zendeskOpprettSak " + trace + " callerId:" + callerId + " crmId:" + _crmId);
            // The flag is set before the POST is awaited, so a repeat call made during the request
            // also stops here.
            if (ZendeskTicketOpprettet)
            {
                logg("zendeskOpprettSak: sak er allerede opprettet");
                return;
            }
            // An empty id takes the first stored hit.
            if (_crmId == "")
            {
                _crmId = crmId[0];
                _crmFirma = crmFirma[0];
                _crmPerson = crmPerson[0];
            }
            // Reset on an HTTP failure or an exception, so a later call can try again.
            ZendeskTicketOpprettet = true;
            try
            {
                string subject = Outgoing ? "Utgående telefonsamtale" : "Innkommende telefonsamtale";
                string description = Outgoing ? "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2
                    : "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                JObject ticket = new JObject(new JProperty("subject", subject), new JProperty("comment", new JObject(new JProperty("body", description))));
                // A person hit with id "42" and firma "7" gets requester_id 42 and organization_id
                // 7. A company hit "7" gets only organization_id 7. A non-numeric id throws in
                // Convert.ToInt64 and is caught below.
                if (_crmPerson) ticket["requester_id"] = Convert.ToInt64(_crmId);
                string organisasjon = _crmPerson ? _crmFirma : _crmId;
                if (!string.IsNullOrEmpty(organisasjon)) ticket["organization_id"] = Convert.ToInt64(organisasjon);
                string json = new JObject(new JProperty("ticket", ticket)).ToString(Formatting.None);
                logg(json);
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + ZendeskServiceAccessToken);
                    HttpResponseMessage response = await httpClient.PostAsync("https://" + ZendeskServiceUri + "/api/v2/tickets.json", new StringContent(json, Encoding.UTF8, "application/json"));
                    string responseContent = await response.Content.ReadAsStringAsync();
                    logg(responseContent);
                    if (!response.IsSuccessStatusCode)
                    {
                        logg("zendeskOpprettSak Error: " + response.ReasonPhrase);
                        ZendeskTicketOpprettet = false;
                        return;
                    }
                    // The new ticket's id is read from the response as text and used in the
                    // message or URL.
                    string id = (string)JObject.Parse(responseContent)["ticket"]["id"];
                    logg("Zendesk ticket opprettet: " + id);
                    // With CrmZdTicket the agent app opens the ticket from the "ticket:{id}"
                    // message. Otherwise the default browser opens the agent ticket page.
                    if (CrmZdTicket) await ZendeskSendMessageToAllClients("ticket:" + id);
                    else Process.Start("https://" + ZendeskServiceUri + "/agent/tickets/" + id);
                }
            }
            catch (Exception ee)
            {
                ZendeskTicketOpprettet = false;
                logg("Exception Message (zendeskOpprettSak): " + ee.Message);
            }
        }

        // Sender meldingen til alle Zendesk-apper som er koblet til meldingstjeneren
        Task ZendeskSendMessageToAllClients(string message)
        {
            // The work is done before returning, and the Task is already complete, so awaiting it
            // never waits.
            if (ZendeskMeldingstjener == null || !ZendeskMeldingstjener.IsListening)
                logg("ZendeskSendMessageToAllClients: meldingstjeneren er ikke startet, " + message + " sendes ikke");
            else
            {
                // The count covers sessions on "/", the only path registered.
                logg("ZendeskSendMessageToAllClients " + message + " til " + ZendeskMeldingstjener.WebSocketServices["/"].Sessions.Count + " klienter");
                ZendeskMeldingstjener.WebSocketServices["/"].Sessions.Broadcast(message);
            }
            return Task.CompletedTask;
        }
    }
}
