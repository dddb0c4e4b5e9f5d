/*
 * Opens the CRM record that matches a phone number, for whichever CRM is configured. crmoppslag is
 * the entry point: it first checks a one-minute repeat guard, then branches on crmVersjon. Some
 * branches start a program or open a web address directly. Others write call history first and
 * then hand off to crmoppslagSOweb, crmKundekortSOwin, crmKundekortSOonline, crmKundekortXrm or
 * other per-CRM methods. Every method reads shared instance state rather than parameters alone:
 * the hit arrays crmId, crmNavn, crmPerson and crmFirma; login flags such as SoLoginOk and
 * XrmLoginOk; base addresses; and the many Crm* settings. The last-lookup fields are shared across
 * calls.
 */
using Microsoft.Web.WebView2.WinForms;

using Microsoft.Web.WebView2.Core;

using Microsoft.Identity.Client;

using System;





using System.Net.Http;


using System.Threading.Tasks;

using System.Windows.Forms;


using IO.Ably;

using IO.Ably.Realtime;



using System.Diagnostics;

using System.Web.Services.Description;




using Microsoft.VisualBasic.ApplicationServices;

using Newtonsoft.Json.Linq;

using System.Runtime.Serialization.Json;

using Newtonsoft.Json;

using SuperOffice;

using IdentityModel.OidcClient;


namespace ZenneLin

{
    public partial class CustomApplicationContext : ApplicationContext

    {

        /// <summary>
        /// treffnummer indexes the parallel hit arrays crmId, crmNavn, crmPerson and crmFirma, so
        /// it must lie within their bounds. samtaleid picks which call slot, 1 or 2, receives the
        /// chosen hit. The trace character decides which of the branches below do anything: 'F',
        /// 'D', 'J', 'H' and 'E' are each tested. The whole body sits in one try, so exceptions
        /// from the awaited login and contact-creation calls are logged instead of escaping this
        /// async void method.
        /// </summary>
        public async void crmoppslag(string nummer, bool Outgoing, bool omvendt, bool manuell, bool fraAnropsliste, char trace, int treffnummer, int samtaleid, bool fraClickToCall)

        {
            logg("crmoppslag treffnummer:" + treffnummer + " trace:" + trace + " crmAntallTreff:" + crmAntallTreff);

            try

            {

                // Index 0 never fills a call slot. Only a positive hit number copies name, id and
                // person flag into samtale1* or samtale2*, and any samtaleid other than 1 or 2
                // copies nothing.
                if (treffnummer > 0)
                {
                    if (samtaleid == 1)
                    {
                        samtale1navn = crmNavn[treffnummer];
                        samtale1crmId = crmId[treffnummer];
                        // The person flag is kept as the text "1" or "0" rather than as a bool.
                        samtale1crmPerson = (crmPerson[treffnummer] ? "1" : "0");
                        logg("crmoppslag samtale1navn:"+ samtale1navn+ " samtale1crmId:" + samtale1crmId+ " samtale2crmPerson:" + samtale1crmPerson);
                    }
                    else
                    if (samtaleid == 2)
                    {
                        samtale2navn = crmNavn[treffnummer];
                        samtale2crmId = crmId[treffnummer];
                        samtale2crmPerson = (crmPerson[treffnummer] ? "1" : "0");
                        logg("crmoppslag samtale2navn:"+samtale2navn + " samtale2crmId:" + samtale2crmId + " samtale2crmPerson:" + samtale2crmPerson);
                    }
                }
                // This logs crmId at the given index even when treffnummer is 0, so a lookup
                // without a selected hit still shows the id stored in slot 0.
                logg("CRM oppslag:  <" + nummer + "> <" + crmId[treffnummer] + "> <" + trace + ">");

                // ok stays true unless the repeat guard below finds the same target looked up less
                // than a minute ago.
                bool ok = true;

                // Manual lookups, and setups with crmOppslagUansettSisteTid enabled, skip the
                // repeat guard entirely.
                if (!manuell && !crmOppslagUansettSisteTid)
                {
                    // Version "1" compares by phone number, and an empty number never counts as a
                    // repeat. Example: a second automatic lookup of the same number 40 seconds
                    // after the first sets ok to false; the same lookup 65 seconds after runs
                    // normally.
                    if (crmVersjon == "1" && nummer == crmSisteOppslagNr && nummer != "" && crmSisteOppslagTid > DateTime.Now.AddMinutes(-1)) ok = false;
                    // All versions other than "1" compare by CRM id instead, so two different
                    // numbers belonging to the same contact within a minute also count as a
                    // repeat.
                    if (crmVersjon != "1" && crmId[treffnummer] == crmSisteOppslagNr && crmSisteOppslagTid > DateTime.Now.AddMinutes(-1)) ok = false;
                }
                if (ok)

                {

                    // The guard key and time are stored before any branch runs. A lookup that ends
                    // up opening nothing, for example trace 'F' with several hits, still blocks
                    // the same target for the next minute.
                    if (crmVersjon == "1") crmSisteOppslagNr = nummer; else crmSisteOppslagNr = crmId[treffnummer];
                    crmSisteOppslagTid = DateTime.Now;

                    // spesialCrm takes priority over every crmVersjon branch. It only trims the
                    // number and calls crmoppslagTeamdata, which receives the flags but not the
                    // number.
                    if (spesialCrm)
                    {

                        // With CrmFjernPluss47 set, "+4712345678" becomes "12345678". The length
                        // check keeps Substring(0, 3) from throwing on one- or two-character
                        // numbers.
                        if (nummer.Length > 2 && CrmFjernPluss47 && nummer.Substring(0, 3) == "+47") nummer = nummer.Substring(3, nummer.Length - 3);
                        // This check runs after the +47 strip. A "+47" number has therefore
                        // already lost its plus sign, and only other international prefixes are
                        // affected here.
                        if (nummer.Length > 0 && CrmFjernPlussUtland && nummer.Substring(0, 1) == "+") nummer = nummer.Substring(1, nummer.Length - 1);

                        crmoppslagTeamdata(Outgoing, omvendt, fraAnropsliste);

                    }

                    else
                    
                    if (crmVersjon == "1")
                    {

                        //Gammel

                        if (nummer == "")

                        {

                            // Version "1" needs a number to build its command line or web address,
                            // so an empty number only logs and nothing is opened.
                            logg("CRM oppslag:  Nummer uten innhold, kan ikke gjøre oppslag");

                        }

                        else

                        {

                            //Ev. fjerne +47
                            if (nummer.Length > 2 && CrmFjernPluss47 && nummer.Substring(0, 3) == "+47") nummer = nummer.Substring(3, nummer.Length - 3);
                            // This runs inside the non-empty branch, so Substring(0, 1) cannot
                            // fail here. If the +47 strip above leaves an empty string, however,
                            // this line would throw.
                            if (CrmFjernPlussUtland && nummer.Substring(0, 1) == "+") nummer = nummer.Substring(1, nummer.Length - 1);

                            // A setting containing ".EXE" that does not start with "HTTP" is
                            // treated as a program path; anything else is used as a web address
                            // template. The ".EXE" test guarantees at least four characters, so
                            // Substring(0, 4) cannot throw.
                            if (CrmWebUrl.ToUpper().Contains(".EXE") && CrmWebUrl.ToUpper().Substring(0, 4) != "HTTP")

                            {



                                System.Diagnostics.Process crmOppslag = new System.Diagnostics.Process();

                                crmOppslag.StartInfo.FileName = CrmWebUrl;

                                // The number is passed through kommandolinjeArgument, so a value
                                // containing spaces or quotes arrives at the program as a single
                                // argument.
                                crmOppslag.StartInfo.Arguments = kommandolinjeArgument(nummer);

                                crmOppslag.Start();



                            }

                            else

                            {

                                // A null name becomes an empty string before escaping, so the name
                                // tokens are then replaced with nothing.
                                string kodetNavn = Uri.EscapeDataString(txt1881tekst2 ?? "");
                                // "<%>" receives the escaped number; for example, "+4712345678"
                                // becomes "%2B4712345678" if the plus sign was kept.
                                string tmpCrmWebUrl = CrmWebUrl.Replace("<%>", Uri.EscapeDataString(nummer));

                                // "<%navn>" always gets the name. The two tokens below are filled
                                // only when the organisation number length says whether the hit is
                                // a person or a company.
                                if (CrmWebUrl.Contains("<%navn>")) tmpCrmWebUrl = tmpCrmWebUrl.Replace("<%navn>", kodetNavn);
                                // An organisation number shorter than 6 characters, including an
                                // empty one, marks the hit as a person; a 9-digit number fills
                                // "<%firmanavn>" instead. Whichever token is not filled stays in
                                // the address literally.
                                if (tmpCrmWebUrl.Contains("<%personnavn>") && api1881resultat.orgnummer.Length < 6) tmpCrmWebUrl = tmpCrmWebUrl.Replace("<%personnavn>", kodetNavn);
                                if (tmpCrmWebUrl.Contains("<%firmanavn>") && api1881resultat.orgnummer.Length > 5) tmpCrmWebUrl = tmpCrmWebUrl.Replace("<%firmanavn>", kodetNavn);

                                logg("CrmWebUrl (crmoppslag):" + tmpCrmWebUrl);
                                // The finished address is handed to Process.Start, so the shell
                                // opens it with whatever handles that address type.
                                System.Diagnostics.Process.Start(tmpCrmWebUrl);



                            }

                        }

                    }

                    else

                    if (crmVersjon == "3")

                    {

                        //Ny versjon
                        if ((crmAntallTreff == 1 || trace != 'F') && crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                        {

                            // This branch does not check the login flag itself. crmoppslagSOweb
                            // silently does nothing without SoLoginOk, while crmKundekortSOwin
                            // logs the missing login.
                            if (CrmOppslagTypeWeburl)

                            {

                                crmoppslagSOweb(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer]);

                            }

                            else

                            {

                                crmKundekortSOwin(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer]);

                            }

                        }

                    }

                    else

                    if (crmVersjon == "2")

                    {

                        //Ny versjon
                        if (crmAntallTreff == 1 || trace != 'F')

                        {

                            // The login is awaited before the flag is tested again, so a failed
                            // login skips the card without raising an error.
                            if (!SoLoginOk) await nyCrmLoginAsync();



                            // An id of "0" or "" marks a hit with no CRM record, and no card is
                            // opened for it. The empty last argument lets crmKundekortSOonline
                            // choose its windows from the settings.
                            if (SoLoginOk && crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                                crmKundekortSOonline(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer], crmFirma[treffnummer], "");

                        }

                    }

                    else

                    if (crmVersjon == "4")

                    {

                        //Dynamics 365
                        if (crmAntallTreff == 1 || trace != 'F')

                        {

                            // nyXrmLogin is called without await, so XrmLoginOk is read as soon as
                            // that call returns.
                            if (!XrmLoginOk) nyXrmLogin();



                            if (XrmLoginOk && crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                            {

                                // At most one history entry is written per lookup. Setting 1
                                // writes on traces 'D' and 'J', setting 3 only on 'H', and any
                                // other setting writes nothing. The last argument is a label
                                // naming the call site.
                                if (Outgoing && CrmHistorikkUt == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(1.1)");
                                else
                                if (Outgoing && CrmHistorikkUt == 3 && trace == 'H')
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.1)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(1.2)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 3 && trace == 'H')
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(2.2)");

                                // Time registration and case handling below are separate from the
                                // history chain, so one 'H' lookup can trigger history, time
                                // registration and a case together.
                                if (CrmDynamicsTimeforing == 2 && trace == 'H') crmOpprettTimeforing(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.3)");
                                // With Legal365 the newest case is opened and the card is still
                                // shown. Without it, the branch below creates a case and
                                // suppresses the card.
                                if (crmSakAutomatisk == 2 && trace == 'H' && crmVersjon == "4" && Legal365) crmAapneNyesteSak(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.4)");

                                bool okOppslag = true;
                                if (crmSakAutomatisk == 2 && trace == 'H' && crmVersjon == "4" && !Legal365)
                                {
                                    crmOpprettSak(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.5)");
                                    okOppslag = false;
                                }

                                // The card opens unless a case was just created in place of it.
                                if (okOppslag) crmKundekortXrm(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer]);

                            }



                        }



                    }

                    else

                    if (crmVersjon == "5")

                    {

                        //LimeCRM
                        if (crmAntallTreff == 1 || trace != 'F')

                        {

                            // This branch needs no login step. An empty or "0" id is logged, with
                            // the hit number, instead of silently skipped.
                            if (crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                            {

                                // Unlike the branches for versions "4", "7", "8" and "10", history
                                // setting 1 here reacts only to trace 'D', not to 'J'.
                                if (Outgoing && CrmHistorikkUt == 1 && trace == 'D')
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(1.3)");
                                else
                                if (Outgoing && CrmHistorikkUt == 3 && trace == 'H')
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.6)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 1 && trace == 'D')
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(1.4)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 3 && trace == 'H')
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(2.7)");

                                // This card method also receives the phone number and the company
                                // id.
                                crmKundekortLime(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer], nummer, crmFirma[treffnummer]);

                            }
                            else
                            {
                                logg("CRM oppslag:  crmId tom/blank "+ treffnummer + " " + crmId[treffnummer]);
                            }

                        }

                    }

                    else

                    
                    if (crmVersjon == "7")
                    {

                        //HubSpot
                        if (crmAntallTreff == 1 || trace != 'F')

                        {

                            // Same history rules as version "4": 'D' or 'J' for setting 1, 'H' for
                            // setting 3. The card is opened afterwards in every case.
                            if (crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                            {

                                if (Outgoing && CrmHistorikkUt == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(1.5)");
                                else
                                if (Outgoing && CrmHistorikkUt == 3 && trace == 'H')
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.8");
                                else
                                if (!Outgoing && CrmHistorikkInn == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(1.6)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 3 && trace == 'H')
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(2.9)");

                                crmKundekortHubSpot(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer], nummer, crmFirma[treffnummer]);

                            }
                            else
                            {
                                logg("CRM oppslag:  crmId tom/blank " + treffnummer+" "+ crmId[treffnummer]);
                            }

                        }

                    }
                    else

                    if (crmVersjon == "8")
                    {

                        //Zendesk
                        if (trace == 'E') ZendeskTicketOpprettet = false;

                        // For version "8", trace 'H' behaves like 'F': it reaches the normal path
                        // only when there is exactly one hit. Zero or several hits on 'H' fall to
                        // the two branches below.
                        if (crmAntallTreff == 1 || (trace != 'F' && trace != 'H'))

                        {

                            if (crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                            {

                                if (Outgoing && CrmHistorikkUt == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(1.7");
                                else
                                if (Outgoing && CrmHistorikkUt == 3 && trace == 'H')
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.10)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(1.8)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 3 && trace == 'H')
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(2.11)");

                                // With crmSakAutomatisk 2, an 'H' lookup creates a case instead of
                                // opening the customer card.
                                bool okOppslag = true;
                                if (crmSakAutomatisk==2 && trace == 'H')
                                {
                                    if (crmId[treffnummer] != "0" && crmId[treffnummer] != "") {
                                        zendeskOpprettSak(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.5)");
                                        okOppslag = false;
                                    }
                                }
                                if (okOppslag) crmKundekortZendeskService(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer], nummer, crmFirma[treffnummer]);

                            }
                            else
                            {
                                logg("CRM oppslag:  crmId tom/blank " + treffnummer + " " + crmId[treffnummer]);
                            }
                        } else if (crmAntallTreff == 0 && trace == 'H')
                        {
                            //Skal du opprette ny?
                            if (!Outgoing && CrmHistorikkInn == 2)
                            {
                                // With no hit on an incoming call and CrmHistorikkInn set to 2, a
                                // contact is created from the directory fields txt1881* and the
                                // api1881resultat organisation number. A case is then created for
                                // it.
                                textBoxTelenorLoggAppendText("Oppretter ny kontakt: "+txt1881tlfnummer);
                                textBoxTelenorLoggAppendText("Oppretter:<navn> "+txt1881tekst2);
                                textBoxTelenorLoggAppendText("Oppretter:<adre> " + txt1881tekst3);
                                textBoxTelenorLoggAppendText("Oppretter:<post> " + txt1881tekst4);
                                textBoxTelenorLoggAppendText("Oppretter:<orgn> " + api1881resultat.orgnummer);
                                // The form is created once and kept in fNyCrmKontakt, and its
                                // closing handler is attached only on creation. Later lookups
                                // reuse the same instance, so handlers are never stacked.
                                if (fNyCrmKontakt == null)
                                {
                                    //Ny kontakt i guiden
                                    //Slik at vi ikke åpner flere vinduer samtidig
                                    
                                    fNyCrmKontakt = new FormNyCrmKontakt();

                                    fNyCrmKontakt.FormClosing += new FormClosingEventHandler(fManage_FormNyCrmKontaktClosing);
                                }
                                // The placeholder text "Ingen treff" is replaced by the phone
                                // number, so the new contact never gets that text as its name.
                                if (txt1881tekst2== "Ingen treff") txt1881tekst2 = txt1881tlfnummer;
                                // init must run before opprettAutomatiskAsync, because it loads
                                // this call's number, name, address, postal line and organisation
                                // number into the form.
                                fNyCrmKontakt.init(this, txt1881tlfnummer, txt1881tekst2, txt1881tekst3, txt1881tekst4, api1881resultat.orgnummer);

                                // The contact is created before the case. The log lines after it
                                // read slot 0 of the hit arrays, where the new contact is expected
                                // to appear.
                                await fNyCrmKontakt.opprettAutomatiskAsync();

                                textBoxTelenorLoggAppendText("Opprettet:");
                                textBoxTelenorLoggAppendText("crmId[0]:" + crmId[0]);
                                textBoxTelenorLoggAppendText("crmFirma[0]:" + crmFirma[0]);
                                textBoxTelenorLoggAppendText("crmPerson[0]:" + crmPerson[0]);
                                // The case is created with an empty id and a false person flag,
                                // not with the slot 0 values that were just logged.
                                zendeskOpprettSak(nummer, Outgoing, false, "", "", false, "crmoppslag(2.5");

                            }
                        } else if (crmAntallTreff > 1 && trace == 'H')
                        {
                            // With several hits and trace 'H', no card is opened. A case is
                            // created for the hit at treffnummer only.
                            zendeskOpprettSak(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.5)");
                        }

                    }

                    else

                    if (crmVersjon == "10")

                    {

                        //Salesforce
                        if (crmAntallTreff == 1 || trace != 'F')

                        {

                            // Same pattern as version "7": one history entry chosen by direction,
                            // setting and trace, then the card. An empty or "0" id is logged
                            // instead.
                            if (crmId[treffnummer] != "0" && crmId[treffnummer] != "")

                            {

                                if (Outgoing && CrmHistorikkUt == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(1.7");
                                else
                                if (Outgoing && CrmHistorikkUt == 3 && trace == 'H')
                                    crmOpprettSamtaleloggUt(nummer, Outgoing, false, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmoppslag(2.10)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 1 && (trace == 'D' || trace == 'J'))
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(1.8)");
                                else
                                if (!Outgoing && CrmHistorikkInn == 3 && trace == 'H')
                                    crmOpprettSamtaleloggInn(nummer, crmId[treffnummer], crmFirma[treffnummer], crmPerson[treffnummer], "crmOppslag(2.11)");

                                crmKundekortSalesforce(Outgoing, omvendt, fraAnropsliste, crmId[treffnummer], crmPerson[treffnummer], nummer, crmFirma[treffnummer]);

                            }
                            else
                            {
                                logg("CRM oppslag:  crmId tom/blank " + treffnummer + " " + crmId[treffnummer]);
                            }
                        }

                    }

                }

                else
                    logg("CRM oppslag:  Dropper oppslag på denne, kort tid siden forrige oppslag på samme kontakt");

            }

            catch (Exception ee)

            {

                // The number is included in the message, so a failure can be matched to the call
                // that caused it.
                logg("Exception Message (crmoppslag:" + nummer + "): " + ee.Message);

            }

        }

        /// <summary>
        /// Quotes one value so that a program which splits its command line by the usual Windows
        /// rules receives it as exactly one argument, unchanged. Example: say "hi" becomes "say
        /// \"hi\"", and C:\my dir\ becomes "C:\my dir\\".
        /// </summary>
        private static string kommandolinjeArgument(string verdi)
        {
            // A non-empty value with no whitespace or quote needs no quoting and is returned as
            // is. An empty value fails the length test and comes back as two quote characters, so
            // it still counts as one argument.
            if (verdi.Length > 0 && verdi.IndexOfAny(new[] { ' ', '\t', '\r', '\n', '\v', '"' }) < 0) return verdi;
            var sb = new System.Text.StringBuilder("\"");
            // Backslashes are counted rather than copied at once, because their meaning depends on
            // whether a quote follows them.
            int bakstreker = 0;
            foreach (char c in verdi)
            {
                if (c == '\\') { bakstreker++; continue; }
                // Backslashes before a quote are doubled, and one more is added to escape the
                // quote itself: two backslashes and a quote become five backslashes and a quote.
                // Before any other character they stay as they were.
                if (c == '"') sb.Append('\\', bakstreker * 2 + 1);
                else sb.Append('\\', bakstreker);
                bakstreker = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote appended next is not escaped
            // by them.
            sb.Append('\\', bakstreker * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Opens a record in the CRM web client by starting a built address. It does nothing at
        /// all, not even logging, when SoLoginOk is false.
        /// </summary>
        public void crmoppslagSOweb(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag)
        {

            if (SoLoginOk)
            {
                try
                {

                    logg("crmoppslagSOweb()");

                    // CrmSoNysamtale chooses between opening a new call appointment and opening
                    // the card. omvendt inverts that choice, and fraAnropsliste forces the card
                    // whatever the other two say.
                    bool aktiverAktivitet = CrmSoNysamtale;
                    if (omvendt)
                        aktiverAktivitet = !CrmSoNysamtale;
                    if (fraAnropsliste) aktiverAktivitet = false;

                    using (mySoSession)
                    {

                        string url1 = "";

                        if (aktiverAktivitet)
                        {

                            // m1 and m2 are the appointment task values for outgoing and incoming
                            // calls, and licence number "0021" uses the next higher pair.
                            string m1 = "3";
                            string m2 = "4";
                            if (Program.lisensnummer == "0021")
                            {
                                m1 = "4";
                                m2 = "5";
                            }

                            if (Outgoing)
                            {

                                // A person hit passes its id as person_id; a company hit passes
                                // person_id=0 and its id as contact_id.
                                if (crmPersonOppslag)
                                    url1 = CrmSoUrl1 + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=" + crmIdOppslag + "&appointmenttask_name=" + m1;
                                else
                                    url1 = CrmSoUrl1 + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=0&contact_id=" + crmIdOppslag + "&appointmenttask_name=" + m1;

                            }

                            else
                            {

                                if (crmPersonOppslag)
                                    url1 = CrmSoUrl1 + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=" + crmIdOppslag + "&appointmenttask_name=" + m2;
                                else
                                    url1 = CrmSoUrl1 + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=0&contact_id=" + crmIdOppslag + "&appointmenttask_name=" + m2;

                            }

                        }
                        else
                        {

                            // A person hit opens the company view with its person archive when
                            // CrmSoHentFirma is set, and the person view otherwise. A company hit
                            // always opens the company view.
                            if (crmPersonOppslag && CrmSoHentFirma)
                                url1 = CrmSoUrl1 + "default.aspx?contact.main.minimonth.personarchive?person_id=" + crmIdOppslag;
                            else if (crmPersonOppslag)
                                url1 = CrmSoUrl1 + "default.aspx?person.main?person_id=" + crmIdOppslag;
                            else
                                url1 = CrmSoUrl1 + "default.aspx?contact.main.minimonth.personarchive?contact_id=" + crmIdOppslag;

                        }

                        logg("crmoppslagSOweb: " + url1);

                        // With medCrmState, the whole built address is URL-encoded and passed as
                        // the state parameter of the base address. For example, '?' becomes %3f
                        // and '=' becomes %3d inside it.
                        if (medCrmState)
                        {
                            url1 = CrmSoUrl1 + "?state=" + System.Web.HttpUtility.UrlEncode(url1);
                            logg("crmoppslagSOweb:State: " + url1);
                        }
                        System.Diagnostics.Process.Start(url1);

                    }



                }

                catch (Exception eeaa1)

                {

                    logg("Exception Message (crmoppslag): " + eeaa1.Message);

                }



            }

        }

        /// <summary>
        /// Drives a locally running CRM client through its COM application object instead of a
        /// browser. Missing login is only logged.
        /// </summary>
        public void crmKundekortSOwin(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag)
        {

            if (!SoLoginOk)

                logg("crmoppslagSOwin(SoLoginOk=FALSE)");

            else

            {

                try
                {

                    logg("crmoppslagSOwin()");
                    logg("crmoppslagSOwin Outgoing:" + Outgoing.ToString());
                    logg("crmoppslagSOwin omvendt:" + omvendt.ToString());
                    logg("crmoppslagSOwin crmIdOppslag:" + crmIdOppslag);
                    logg("crmoppslagSOwin crmPersonOppslag:" + crmPersonOppslag.ToString());
                    logg("crmoppslagSOwin CrmSoNysamtale:" + CrmSoNysamtale.ToString());
                    logg("crmoppslagSOwin CrmSoHentFirma:" + CrmSoHentFirma.ToString());
                    

                    // A new COM application object is created on each call.
                    SuperOffice.COM.Application.SOApplication myApp = new SuperOffice.COM.Application.SOApplicationClass();

                    bool aktiverAktivitet = CrmSoNysamtale;
                    if (omvendt)
                        aktiverAktivitet = !CrmSoNysamtale;
                    if (fraAnropsliste) aktiverAktivitet = false;
                    

                    if (aktiverAktivitet)

                    {

                        // Convert.ToInt32 throws on an id that is not numeric; the catch below
                        // logs it.
                        if (crmPersonOppslag)
                            myApp.CurrentPerson.ChangeIdentity(Convert.ToInt32(crmIdOppslag));
                        else
                            myApp.CurrentContact.ChangeIdentity(Convert.ToInt32(crmIdOppslag));

                        // The appointment is switched to identity 0, which is then set up with the
                        // call defaults. Setting Person and Contact afterwards binds it to the
                        // record chosen just above.
                        myApp.CurrentAppointment.ChangeIdentity(0);

                        myApp.CurrentAppointment.SetDefaultsCall();

                        // CurrentPerson and CurrentContact are read from the application after the
                        // identity change, so the appointment gets whichever person and contact
                        // the client now holds as current.
                        myApp.CurrentAppointment.Person = myApp.CurrentPerson;

                        // The task list items are fixed at 3 for outgoing and 4 for incoming
                        // calls. Unlike the web variant, they do not change for licence "0021".
                        if (Outgoing)
                            myApp.CurrentAppointment.Task = myApp.GetListItem(SuperOffice.COM.Application.SOTableId.vt_AppointmentTask, 3); //Utgående
                        else
                            myApp.CurrentAppointment.Task = myApp.GetListItem(SuperOffice.COM.Application.SOTableId.vt_AppointmentTask, 4); //Innkommende

                        myApp.CurrentAppointment.Contact = myApp.CurrentContact;

                        myApp.OpenStandardAppointmentDialog(myApp.CurrentAppointment.Identity, true);



                    }

                    else

                    {

                        // Without a new appointment, only the current record and the visible panel
                        // change, and no dialog is opened.
                        if (crmPersonOppslag)
                        {
                            myApp.CurrentPerson.ChangeIdentity(Convert.ToInt32(crmIdOppslag));
                            if (CrmSoHentFirma)
                            {
                                myApp.Context.CurrentPanel = SuperOffice.COM.Application.SOContexts.co_ctxEmployeeSubordinatesPanel;
                                myApp.Context.CurrentSubMode = SuperOffice.COM.Application.SOSubContexts.co_ctxContactPersonsPersonArchive;
                            }
                            else
                                myApp.Context.CurrentPanel = SuperOffice.COM.Application.SOContexts.co_ctxContactEventsPanel;
                        }
                        else
                        {
                            myApp.CurrentContact.ChangeIdentity(Convert.ToInt32(crmIdOppslag));
                            myApp.Context.CurrentPanel = SuperOffice.COM.Application.SOContexts.co_ctxEmployeeSubordinatesPanel;

                        }

                    }

                }

                catch (Exception eeaa1)

                {

                    logg("Exception Message (crmoppslag): " + eeaa1.Message);

                }

            }

        }

        /// <summary>
        /// vindustype names one view to open. Any other value, such as the "" passed from
        /// crmoppslag, lets the settings switch on several views, and each view then opens in its
        /// own window.
        /// </summary>
        public void crmKundekortSOonline(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag, string crmIdFirma, string vindustype)
        {
            if (SoLoginOk)
            {
                try
                {
                    string vv = "";
                    if (Outgoing) vv = "Outgoing"; else vv = "!Outgoing";
                    if (omvendt) vv += " omvendt"; else vv += " !omvendt";
                    if (crmPersonOppslag) vv += " crmPerson"; else vv += " !crmPerson";

                    logg("crmoppslagSOonline()" + vv);

                    bool aktiverAktivitet = CrmSoNysamtale;
                    if (omvendt)
                        aktiverAktivitet = !CrmSoNysamtale;
                    if (fraAnropsliste) aktiverAktivitet = false;

                    // The five flags are independent, so one lookup can start up to five
                    // addresses.
                    bool visFirma = false, visPerson = false, visService = false, visSamtale = false, visSak = false;

                    
                    string url1 = "";


                    if (vindustype == "Firma") visFirma = true;
                    else if (vindustype == "Person") visPerson = true;
                    else if (vindustype == "Service") visService = true;
                    else if (vindustype == "Samtale") visSamtale = true;
                    else if (vindustype == "Sak") visSak = true;
                    else
                    {
                        // Service and call views follow their settings for every hit. Case,
                        // company-with-person and person views apply only to person hits, and the
                        // company card only to company hits.
                        if (CrmSoNysamtale) visSamtale = true;
                        if (CrmSoService) visService = true;
                        if (crmPersonOppslag && CrmSoNySak) visSak = true;
                        if (crmPersonOppslag && CrmSoHentFirma) visFirma = true;
                        if (crmPersonOppslag && CrmSoPersonkort) visPerson = true;
                        if (!crmPersonOppslag && CrmSoFirmakort) visFirma = true;
                    }


                    // ok records whether anything was opened; if nothing was, the message box
                    // below tells the user to adjust the settings.
                    bool ok = false;

                    // Company and service views use crmIdFirma, while person, call and case views
                    // use crmIdOppslag. An empty id skips that view.
                    if (visFirma && crmIdFirma != "")
                    {
                        ok = true;
                        url1 = CrmSodUrl + "default.aspx?contact.main.minimonth.personarchive?contact_id=" + crmIdFirma;
                        logg("crmoppslagSOonline firmakort m/person: " + url1);
                        if (medCrmState)
                        {
                            url1 = CrmSodUrl + "?state=" + System.Web.HttpUtility.UrlEncode(url1);
                            logg("crmoppslagSOweb:State: " + url1);
                        }
                        System.Diagnostics.Process.Start(url1);
                    }

                    if (visPerson && crmIdOppslag != "")
                    {
                        ok = true;
                        url1 = CrmSodUrl + "default.aspx?person.main?person_id=" + crmIdOppslag;
                        logg("crmoppslagSOonline person: " + url1);
                        if (medCrmState)
                        {
                            url1 = CrmSodUrl + "?state=" + System.Web.HttpUtility.UrlEncode(url1);
                            logg("crmoppslagSOweb:State: " + url1);
                        }
                        System.Diagnostics.Process.Start(url1);
                    }

                    if (visService && crmIdFirma != "")
                    {
                        ok = true;
                        url1 = CrmSodUrl + "CS/scripts/ticket.fcgi?_sf=0&action=viewCompany&id=" + crmIdFirma;
                        logg("crmoppslagSOonline service: " + url1);
                        if (medCrmState)
                        {
                            url1 = CrmSodUrl + "?state=" + System.Web.HttpUtility.UrlEncode(url1);
                            logg("crmoppslagSOweb:State: " + url1);
                        }
                        System.Diagnostics.Process.Start(url1);
                    }

                    if (visSamtale && crmIdOppslag != "")
                    {
                        ok = true;
                        // The appointment task values come from the CrmSoNysamtaleUt and
                        // CrmSoNysamtaleInn settings rather than fixed numbers.
                        string nySoSamUt = CrmSoNysamtaleUt.ToString();
                        string nySoSamInn = CrmSoNysamtaleInn.ToString();
                        if (Outgoing)
                        {
                            if (crmPersonOppslag)
                                url1 = CrmSodUrl + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=" + crmIdOppslag + "&appointmenttask_name=" + nySoSamUt;
                            else
                                url1 = CrmSodUrl + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=0&contact_id=" + crmIdOppslag + "&appointmenttask_name=" + nySoSamUt;
                        }
                        else
                        {
                            if (crmPersonOppslag)
                                url1 = CrmSodUrl + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=" + crmIdOppslag + "&appointmenttask_name=" + nySoSamInn;
                            else
                                url1 = CrmSodUrl + "default.aspx?appointment[mode=edit&new=true]?appointment_id=0&appointment_type=5&person_id=0&contact_id=" + crmIdOppslag + "&appointmenttask_name=" + nySoSamInn;
                        }
                        logg("crmoppslagSOonline ny samtale: " + url1);
                        if (medCrmState)
                        {
                            url1 = CrmSodUrl + "?state=" + System.Web.HttpUtility.UrlEncode(url1);
                            logg("crmoppslagSOweb:State: " + url1);
                        }
                        System.Diagnostics.Process.Start(url1);
                    }

                    if (visSak && crmIdOppslag != "")
                    {
                        ok = true;
                        // The id passed as custId is crmIdOppslag, and this block runs only for
                        // person hits unless vindustype is "Sak".
                        url1 = CrmSodUrl + "CS/scripts/ticket.fcgi?_sf=0&action=newTicket&custId=" + crmIdOppslag;
                        logg("crmoppslagSOonline service: " + url1);
                        if (medCrmState)
                        {
                            url1 = CrmSodUrl + "?state=" + System.Web.HttpUtility.UrlEncode(url1);
                            logg("crmoppslagSOweb:State: " + url1);
                        }
                        System.Diagnostics.Process.Start(url1);
                    }

                    if (!ok) MessageBox.Show("Ingen relevante alternativer er valgt for åpning. Gå til CRM oppsett i innstillinger og hvilket/hvilke vinduer som skal åpnes");

                }
   
                catch (Exception eeaa1)
                {
                    logg("Exception Message (crmoppslagOnline): " + eeaa1.Message);
                }

            }
        }

        /// <summary>
        /// Builds the application prefix for record addresses. A trimmed value of exactly 36
        /// characters is treated as an application id and wrapped as "appid=value&amp;". Any other
        /// non-empty value is used as a ready-made parameter followed by "&amp;", and an empty
        /// value gives "". The value itself is returned untrimmed.
        /// </summary>
        public string _DynamicsAppId()
        {
            if (DynamicsAppId.Trim().Length == 36)
                return "appid=" + DynamicsAppId + "&";
            else
            if (DynamicsAppId.Trim().Length > 0)
                return DynamicsAppId + "&";
            else
                return "";
        }

        /// <summary>
        /// Opens a record in the web client by joining xrmUri() with a record path. It does nothing
        /// without XrmLoginOk.
        /// </summary>
        public void crmKundekortXrm(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag)
        {

            if (XrmLoginOk)
            {

                try
                {
                    if (crmPersonOppslag)
                        logg("crmoppslagXrm(person)");
                    else
                        logg("crmoppslagXrm(firma)");

                    bool aktiverAktivitet = CrmSoNysamtale;
                    if (omvendt) aktiverAktivitet = !CrmSoNysamtale;
                    if (fraAnropsliste) aktiverAktivitet = false;

                    string url1 = "";

                    if (aktiverAktivitet)
                    {

                        if (Outgoing)
                        {

                            // The record type depends only on crmPersonOppslag: contact for a
                            // person, account for a company. Direction and the new-call choice
                            // give the same path.
                            if (crmPersonOppslag)
                                url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=contact&id=" + crmIdOppslag;
                            else
                                url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=account&id=" + crmIdOppslag;

                        }

                        else
                        {

                            if (crmPersonOppslag)
                                url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=contact&id=" + crmIdOppslag;
                            else
                                url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=account&id=" + crmIdOppslag;

                        }

                    }

                    else

                    {

                        if (crmPersonOppslag && CrmSoHentFirma)
                            url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=contact&id=" + crmIdOppslag;
                        else if (crmPersonOppslag)
                            url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=contact&id=" + crmIdOppslag;
                        else
                            url1 = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=account&id=" + crmIdOppslag;
                    }

                    url1 = xrmUri() + url1;
                    logg("crmoppslagXrm: " + url1);
                    System.Diagnostics.Process.Start(url1);

                }

                catch (Exception eeaa1)

                {

                    logg("Exception Message (crmKundekortXrm): " + eeaa1.Message);

                }

            }

        }


    }
}
