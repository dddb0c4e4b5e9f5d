/*
 * Shows the caller-information window for a call and fills it from a CRM lookup or from the 1881
 * directory. The method picks Form1 or Form2 from the call slot and marshals all window set-up
 * onto the UI thread through sjekkForm.Invoke: placing the window, showing it, rotating the advert
 * queue and raising the window to the top. Back on the calling context it classifies the number
 * (SIP, unknown, or normal). For normal numbers it retries the CRM login if needed, runs the CRM
 * lookup, and falls back to 1881 when the CRM has no match. Results pass through shared fields
 * such as txt1881tekst2..4, crmAntallTreff and the crmId/crmFirma/crmPerson arrays, which the
 * lookup methods fill before the window reads them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Always returns true, whether or not a lookup ran or an exception was caught. samtale
        /// picks the window: 1 uses Form1, and any other value, including 0, uses Form2. When
        /// VisOppslagsvindu is false, infoForm stays null and every window call below is skipped,
        /// but the lookups and the shared text fields still run. startCrmOppslag only appears in
        /// the log lines.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> LoadDataForCallerAsync(
            string callerId,
            int samtale, // 1=inn, 2=ut, 0 = unknown
            string MBNinfotekst,
            bool Outgoing,
            bool startCrmOppslag,
            bool mbnC2c,
            bool medtimer,
            char trace, //A=lensoppslag aktiv samtale 1-2, B=Openeventhandler opentcallumber ved incoming, C=openeventhandler au calling= outgoing, D=crmoppslag
                        //E=Openeventhandler opencallumber kalles opp ved incoming hvis forrige outgoing var mindre enn 10 sek siden eller startup med verdi
            bool VisOppslagsvindu
            )
        {
            // Progress marker that moves forward ("2", "4", "4b2", "9.5-3", "10" and so on) as
            // each stage finishes. Both catch blocks include it in their log line, which shows how
            // far the method got before an exception.
            string status = "1";
            try
            {
                // The log line records every input, including the trace letter, so each call can
                // be matched to the code path that started it.
                if (Outgoing)
                    logg("[LoadDataForCaller():] Outgoing " + trace + " Callerid:" + callerId + " samtale:" + samtale + " MBNinfotekst:" + MBNinfotekst + " startCrmOppslag:" + startCrmOppslag);
                else
                    logg("[LoadDataForCaller():] Incoming " + trace + " Callerid:" + callerId + " samtale:" + samtale + " MBNinfotekst:" + MBNinfotekst + " startCrmOppslag:" + startCrmOppslag);

                // For licence 0170, outgoing calls never show the window. Because the parameter is
                // overwritten here, every later check of VisOppslagsvindu in the method follows
                // this choice.
                if (Program.lisensnummer == "0170" && Outgoing)
                    VisOppslagsvindu = false;

                // When 1881 lookups are turned off, the method does nothing beyond the log line
                // above and returns true.
                if (!deaktiver1881oppslag)
                {
                    // Marks the close timer as in use before any window is shown. The timer itself
                    // is started only at the end, and only when medtimer is set.
                    timerLukkSamtalevinduAktiv = true;
                    int samtaleid = 0;

                    // Stores the number in a shared field before any lookup runs, so oppslag1881
                    // and the CRM lookup can work with the current number.
                    txt1881tlfnummer = callerId;
                    logg("[LoadDataForCaller:] txt1881tlfnummer = " + callerId);

                    try
                    {
                        FormSamtalestatus infoForm = null;
                        // samtaleid is passed on to infoForm.init and lookupCrmDatabaseAsync, so
                        // both know which call slot, 1 or 2, they serve.
                        if (samtale == 1)
                        {
                            logg("[LoadDataForCaller:] startForm1");
                            if (VisOppslagsvindu)
                            {
                                // startForm1 and startForm2 are expected to prepare infoForm1 and
                                // infoForm2. The reference is read right after the call.
                                startForm1("Form1");
                                infoForm = infoForm1;
                            }
                            samtaleid = 1;
                        }
                        else
                        {
                            logg("[LoadDataForCaller:] startForm2");
                            if (VisOppslagsvindu)
                            {
                                startForm2("Form2");
                                infoForm = infoForm2;
                            }
                            samtaleid = 2;
                        }

                        // Invoke blocks until the delegate has run on the thread that owns
                        // sjekkForm. All window creation, placement and showing happens on that UI
                        // thread, and status changes made inside are seen by the catch blocks
                        // below.
                        sjekkForm.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            if (VisOppslagsvindu)
                            {
                                status = "2";
                                logg("[LoadDataForCaller:] Initierer form");
                                // init gets api1881resultat, the direction and the slot. The last
                                // argument is a text tag built from the caller id and trace
                                // letter, for use in its logging.
                                infoForm.init(this, api1881resultat, Outgoing, samtaleid, "LoadDataForCaller " + callerId + " " + trace);

                                status = "4";
                                int x, y;
                                // The scaling factor is logged here and used again to place the
                                // default position, so DPI-scaled screens keep the window above
                                // the taskbar area.
                                float scalingFactor = getScalingFactor();
                                logg("Skalering: " + scalingFactor.ToString());
                                logg("Skjermbredde: " + Screen.PrimaryScreen.Bounds.Width.ToString());
                                logg("Skjermhøyde: " + Screen.PrimaryScreen.Bounds.Height.ToString());
                                //Hvis plasseringen er utenfor skjerm, nullstill
                                if (plassering.X + 300 > Screen.PrimaryScreen.Bounds.Width || plassering.Y + 150 > Screen.PrimaryScreen.Bounds.Height)
                                {
                                    // A saved position is dropped when the window's top-left
                                    // corner would lie within 300 px of the right edge or 150 px
                                    // of the bottom. Example: on a 1920 px wide screen, X = 1700
                                    // gives 2000 > 1920, so both coordinates go back to 0.
                                    logg("Manuell plassering utenfor skjerm, nullstilles " + plassering.X.ToString() + " " + plassering.Y.ToString());
                                    plassering.X = 0;
                                    plassering.Y = 0;
                                }

                                // The saved position is used only when both X and Y are non-zero.
                                // A saved position such as (0, 400) falls through to the next
                                // branches.
                                if (plassering.X != 0 && plassering.Y != 0)
                                { //Hvis manuell plassering er satt
                                    try
                                    {
                                        logg("Manuell plassering " + plassering.X.ToString() + " " + plassering.Y.ToString());
                                        // Setting Location can throw. The exception is caught and
                                        // logged, and the window keeps its previous position while
                                        // the method goes on.
                                        infoForm.Location = plassering;
                                    }
                                    catch (Exception emanuell)
                                    {
                                        logg("[LoadDataForCaller:] Exception Message manuell posisjon (infoForm.Location): " + emanuell.Message);
                                    }
                                }
                                else if (!medPosJustering && manuellposisjonForVinduHor > 0 && manuellposisjonForVinduVert > 0)
                                {
                                    try
                                    {
                                        // Absolute placement applies when position adjustment is
                                        // off and both manual coordinates are positive. In this
                                        // branch the values are screen coordinates, not offsets.
                                        infoForm.Location = new Point(manuellposisjonForVinduHor, manuellposisjonForVinduVert);
                                    }
                                    catch (Exception emobilposvert)
                                    {
                                        logg("[LoadDataForCaller:] Exception Message manuell posisjon (infoForm.Location): " + emobilposvert.Message);
                                    }
                                }
                                else
                                { //Default plassering
                                    status = "4b99";
                                    logg("[LoadDataForCaller:] mobilver pos9");

                                    // The default position is 710 px left of the right edge, with
                                    // the window's bottom 40 scaled pixels plus one above the
                                    // screen bottom. Example: on a 1920×1080 screen at scale 1.0,
                                    // with a form height of 200, x = 1210 and y = 1080 − 40 − 200
                                    // − 1 = 839.
                                    x = Screen.PrimaryScreen.Bounds.Width - 710;
                                    y = (int)Math.Round(Screen.PrimaryScreen.Bounds.Height - 40 * getScalingFactor() - infoForm.Height - 1);
                                    status = "4b2";
                                    try
                                    {
                                        // In this branch the manual values are added as offsets to
                                        // the default point. This is unlike the absolute use in
                                        // the branch above.
                                        infoForm.Location = new Point(x + manuellposisjonForVinduHor, y + manuellposisjonForVinduVert);
                                    }
                                    catch (Exception esize)
                                    {
                                        logg("[LoadDataForCaller:] Exception Message (infoForm.Location): " + esize.Message);
                                    }
                                    status = "4b3";
                                    if (samtale == 1)
                                        logg("[LoadDataForCaller:]-Form1:::" + callerId + " Default form position: " + x.ToString() + " " + y.ToString());
                                    else
                                        logg("[LoadDataForCaller:]-Form2:::" + callerId + " Default form position: " + x.ToString() + " " + y.ToString());
                                }

                                status = "5";
                                // TopMost is set before Show so the window appears above other
                                // applications from the start.
                                infoForm.TopMost = true;
                                infoForm.Show();

                                status = "6";
                                string bildefil = "";
                                if (annonseversjon)
                                {
                                    // Index 1 of the advert arrays is the current advert. Its id
                                    // is padded to six digits for the file name, so id 42 gives
                                    // "SC000042.jpg" in tempPath.
                                    bildefil = tempPath + "SC" + annonseliste[1].ToString("000000") + ".jpg";
                                    logg("[LoadDataForCaller:] Annonse: " + bildefil);
                                    // The advert is shown only when the queue is not empty and the
                                    // image file is already on disk. Otherwise the reason is
                                    // logged and the queue is left as it is.
                                    if ((annonseantall > 0) && File.Exists(bildefil))
                                    {
                                        infoForm.visbilde(bildefil, annonseurl[1], annonsetlf[1]);

                                        //Øk antall visninger
                                        if (annonseid[1] > -1)
                                        {
                                            // An annonseid of -1 marks a dealer advert, whose
                                            // views are not counted. Any other id is used as the
                                            // index into the shared view counters.
                                            fellesannonselisteVisninger[annonseid[1]]++;
                                            logg("[LoadDataForCaller:] Annonsevisninger for annonse " + fellesannonselisteId[annonseid[1]] + " økt til " + fellesannonselisteVisninger[annonseid[1]]);
                                        }
                                        else
                                            logg("[LoadDataForCaller:] Annonsevisninger for forhandlerannonse logges ikke");

                                        //Hvis annonsen allerede ligger i loggen: flytt den til toppen
                                        //Ellers: dytt alle ned en plass og sett inn på toppen
                                        int jp = 0;
                                        // Linear search of the shown-advert log for the current
                                        // advert id. The id is compared as a string against row 0,
                                        // across the first annonselisteloggantall columns.
                                        while (jp < annonselisteloggantall &&
                                            annonseliste[1].ToString() != annonselistelogg[0, jp])
                                        {
                                            jp++;
                                        }
                                        if (jp < annonselisteloggantall && annonseliste[1].ToString() == annonselistelogg[0, jp])
                                        {
                                            logg("[LoadDataForCaller:]Annonse: siste annonse lå allerede i annonselisten[" + jp + "]. Flytt");
                                            // If the advert is found at column jp, columns 0..jp−1
                                            // each move one place right and overwrite jp, leaving
                                            // column 0 free. Example: at jp = 3, column 2 goes to
                                            // 3, 1 to 2 and 0 to 1. The count stays the same.
                                            int jo = jp;
                                            while (jo > 0)
                                            {
                                                int jm = jo - 1;
                                                logg("[LoadDataForCaller:]Annonse: Flytter " + jm + " til " + jo);
                                                annonselistelogg[0, jo] = annonselistelogg[0, jo - 1];
                                                annonselistelogg[1, jo] = annonselistelogg[1, jo - 1];
                                                annonselistelogg[2, jo] = annonselistelogg[2, jo - 1];
                                                annonselistelogg[3, jo] = annonselistelogg[3, jo - 1];
                                                annonselistelogg[4, jo] = annonselistelogg[4, jo - 1];
                                                jo--;
                                            }
                                        }
                                        else
                                        {
                                            logg("[LoadDataForCaller:]Annonse: dytt alle ned en posisjon");
                                            // A new advert shifts all 20 columns right by one, so
                                            // column 19 is dropped. The count rises only up to 20,
                                            // which means the log holds at most 20 entries.
                                            int jo = 19;
                                            while (jo > 0)
                                            {
                                                annonselistelogg[0, jo] = annonselistelogg[0, jo - 1];
                                                annonselistelogg[1, jo] = annonselistelogg[1, jo - 1];
                                                annonselistelogg[2, jo] = annonselistelogg[2, jo - 1];
                                                annonselistelogg[3, jo] = annonselistelogg[3, jo - 1];
                                                annonselistelogg[4, jo] = annonselistelogg[4, jo - 1];
                                                jo--;
                                            }
                                            if (annonselisteloggantall < 20)
                                            {
                                                annonselisteloggantall++;
                                                logg("[LoadDataForCaller:]Annonse: Øker antall annonser i loggen " + annonselisteloggantall);
                                            }
                                        }

                                        logg("[LoadDataForCaller:]Annonse: legg inn siste annonse på toppen :");
                                        // Column 0 is filled with the five rows of the current
                                        // advert: id, name, phone, URL and display time.
                                        annonselistelogg[0, 0] = annonseliste[1].ToString();
                                        annonselistelogg[1, 0] = annonsenavn[1];
                                        annonselistelogg[2, 0] = annonsetlf[1];
                                        annonselistelogg[3, 0] = annonseurl[1];
                                        annonselistelogg[4, 0] = DateTime.Now.ToString();

                                        logg(annonselistelogg[0, 0]);
                                        logg(annonselistelogg[1, 0]);
                                        logg(annonselistelogg[2, 0]);
                                        logg(annonselistelogg[3, 0]);
                                        logg(annonselistelogg[4, 0]);

                                        //flytter annonsene en plass opp
                                        for (int annonseindex = 1; annonseindex < annonseantall; annonseindex++)
                                        {
                                            // Pops the shown advert off the front of the queue by
                                            // copying entries 2..annonseantall down one place. The
                                            // loop reads index annonseantall, so the arrays need
                                            // at least annonseantall + 1 slots.
                                            annonseid[annonseindex] = annonseid[annonseindex + 1];
                                            annonseliste[annonseindex] = annonseliste[annonseindex + 1];
                                            annonseurl[annonseindex] = annonseurl[annonseindex + 1];
                                            annonsetlf[annonseindex] = annonsetlf[annonseindex + 1];
                                            annonsenavn[annonseindex] = annonsenavn[annonseindex + 1];
                                        }
                                        // After the shift, the next call shows the advert that was
                                        // at index 2.
                                        annonseantall--;
                                    }
                                    else
                                    {
                                        if (annonseantall == 0)
                                            logg("[LoadDataForCaller:] Annonseantall lik 0");
                                        else
                                            logg("[LoadDataForCaller:] Annonsefil finnes ikke: " + bildefil);
                                    }
                                }
                                else
                                    logg("[LoadDataForCaller:] Annonsefri versjon");
                                logg("[LoadDataForCaller:] setWinPos");
                                status = "7";
                                IntPtr hWnd = infoForm.Handle;
                                // The topmost flag is switched off, the window is raised, and the
                                // flag is switched on again. Setting HWND_TOPMOST again after
                                // HWND_NOTOPMOST puts the window back at the front of the topmost
                                // windows, even if it was already marked topmost.
                                SetWindowPos(hWnd, HWND_NOTOPMOST, 0, 0, 0, 0, TOPMOST_FLAGS);
                                BringWindowToTop(hWnd);
                                SetWindowPos(hWnd, HWND_TOPMOST, 0, 0, 0, 0, TOPMOST_FLAGS);
                                status = "8";
                                logg("Style:" + GetWindowLong(hWnd, GWL_EXSTYLE));
                                // Processes pending window messages so the form draws before the
                                // slower lookups below begin.
                                Application.DoEvents();

                                status = "9";

                                infoForm.nummer = callerId;

                                // Holds the number with a "tel:" prefix until a lookup result is
                                // known. After a lookup it is replaced with the name followed by a
                                // newline and the "tel:" line.
                                infoForm.nummerInfo = "tel:" + callerId;
                                status = "9.1";
                            }

                            logg("[LoadDataForCaller:] Oppslag 1881 for nummervisning:" + callerId);

                        }));

                        // Only numbers longer than three characters that start with "sip" count as
                        // SIP calls. They get no lookup, and the window hides the copy control.
                        if (callerId.Length > 3 && callerId.Substring(0, 3) == "sip")
                        {
                            status = "9.2";
                            logg("[LoadDataForCaller:] SIP");
                            if (VisOppslagsvindu)
                            {
                                infoForm.label2textOgPosisjon("SIP samtale");

                                infoForm.skjulKopier();
                            }
                            txt1881tekst2 = "SIP samtale";
                            txt1881tekst3 = "";
                            txt1881tekst4 = "";
                        }
                        else if (callerId == "ukjent nummer")
                        {
                            status = "9.3";
                            logg("[LoadDataForCaller:] Ukjent nummer");
                            if (VisOppslagsvindu) infoForm.label2textOgPosisjon("Ingen oppslag");
                            txt1881tekst2 = "Ukjent nummer";
                            txt1881tekst3 = "";
                            txt1881tekst4 = "";
                        }
                        else
                        {
                            status = "9.4";
                            // At most one CRM login retry per call, chosen by crmVersjon: 2 or 3
                            // uses the SoLogin flag, 4 Xrm, 7 HubSpot, 8 Zendesk and 10
                            // Salesforce. A retry needs medCrm and a full MBN or Telia licence.
                            if (medCrm && !SoLoginOk && (crmVersjon == "2" || crmVersjon == "3") && (MBNFullversjon || TeliaFullversjon))
                            {
                                logg("[LoadDataForCaller:] SoLogin er ikke ok, prøver ny login! ");
                                await nyCrmLoginAsync();
                            }
                            else if (medCrm && !XrmLoginOk && crmVersjon == "4" && (MBNFullversjon || TeliaFullversjon))
                            {
                                logg("[LoadDataForCaller:] XrmLogin er ikke ok, prøver ny login!");
                                // This retry is called without await, unlike the other logins. The
                                // check below reads XrmLoginOk as it stands when the call returns.
                                nyXrmLogin();
                            }
                            else if (medCrm && !HSloginOk && crmVersjon == "7" && (MBNFullversjon || TeliaFullversjon))
                            {
                                logg("[LoadDataForCaller:] HSLogin er ikke ok, prøver ny login!");
                                await HSloginAsync("LoadDataForCaller", true);
                            }
                            else if (medCrm && !ZendeskServiceLoginOk && crmVersjon == "8" && (MBNFullversjon || TeliaFullversjon))
                            {
                                logg("[LoadDataForCaller:] ZendeskServiceLogin er ikke ok, prøver ny login!");
                                await ZendeskServiceLoginAsync("LoadDataForCaller", true);
                            }
                            else if (medCrm && !SalesforceLoginOk && crmVersjon == "10" && (MBNFullversjon || TeliaFullversjon))
                            {
                                logg("[LoadDataForCaller:] SalesforceLogin er ikke ok, prøver ny login!");
                                await SalesforceLoginAsync("LoadDataForCaller", true);
                            }

                            status = "9.5";
                            // The CRM path runs when the login for the current version is OK, or
                            // spesialCrm is set, or the version is 5 with no login check. It also
                            // needs a full MBN or Telia licence. In every other case only 1881 is
                            // looked up.
                            if ((((SoLoginOk && (crmVersjon == "2" || crmVersjon == "3")) ||
                                (XrmLoginOk && crmVersjon == "4") ||
                                spesialCrm ||
                                (crmVersjon == "5") || //Lime tar seg ikke av login
                                (HSloginOk && crmVersjon == "7") ||
                                (ZendeskServiceLoginOk && crmVersjon == "8") ||
                                (SalesforceLoginOk && crmVersjon == "10"))
                                &&
                                (MBNFullversjon || TeliaFullversjon)))
                            {
                                logg("[LoadDataForCaller:] Oppslag CRM+1881");

                                status = "9.5-1";
                                // lookupCrmDatabaseAsync returns the number of CRM hits, and 0
                                // means no match. It also fills crmAntallTreff and the crmId,
                                // crmFirma and crmPerson arrays that the code below reads.
                                int crmResultat = await lookupCrmDatabaseAsync(callerId, samtaleid, true, true);

                                // Everything after the CRM lookup runs inside a second Invoke,
                                // back on the UI thread, because it updates the window and may
                                // start more lookups.
                                sjekkForm.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                                {
                                    status = "9.5-2";
                                    logg("[loadDataForCaller:] Antall treff etter CRM oppslag(1): " + crmAntallTreff.ToString());
                                    //Oppslag 1881 hvis ingen treff i CRM
                                    if (crmResultat == 0)
                                    {
                                        status = "9.5-3";
                                        logg("[LoadDataForCaller:] Oppslag 1881, CRM er blank");
                                        // With no CRM match, the 1881 lookup fills the
                                        // txt1881tekst fields that are shown below.
                                        oppslag1881(callerId);

                                    }
                                    else if (!(Program.lisensnummer == "0001" || Program.lisensnummer == "0124" || Program.lisensnummer == "0125" || Program.lisensnummer == "0260"
                                      || Program.lisensnummer == "0145" || Program.lisensnummer == "0289"
                                      || spesialCrm
                                      || CrmSoVisKontakt
                                      ) || Legal365)
                                    {
                                        // For licences outside the listed set, or when Legal365 is
                                        // set, an empty info field is added. Any exception from
                                        // that call is ignored, so a failure here does not end the
                                        // lookup.
                                        status = "9.5-4";
                                        try
                                        {
                                            infoForm.leggtilinfofelt("");
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    logg("[loadDataForCaller:] Antall treff etter CRM oppslag(2): " + crmAntallTreff.ToString());
                                    if (VisOppslagsvindu)
                                    {

                                        logg("[LoadDataForCaller:] Oppslag fullført. crmAntallTreff:" + crmAntallTreff.ToString());
                                        logg("[LoadDataForCaller:] txt1881tekst2:" + txt1881tekst2);
                                        logg("[LoadDataForCaller:] txt1881tekst3:" + txt1881tekst3);
                                        logg("[LoadDataForCaller:] txt1881tekst4:" + txt1881tekst4);
                                        // The shared 1881 texts are copied into the window labels.
                                        // txt1881tekst2 also becomes the first line of the
                                        // copyable number info.
                                        infoForm.nummerInfo = txt1881tekst2 + Environment.NewLine + "tel:" + callerId;
                                        infoForm.label2textOgPosisjon(txt1881tekst2);
                                        infoForm.label3text(txt1881tekst3);
                                        infoForm.label4text(txt1881tekst4);

                                        logg("[LoadDataForCaller:] oppdatert");
                                        infoForm.flereTreff(flereTreff1881, crmAntallTreff);
                                        // An empty MBNinfotekst leaves label 7 as it is, so the
                                        // info line appears only when the caller supplied one.
                                        if (MBNinfotekst != "")
                                        {
                                            infoForm.label7text(MBNinfotekst);
                                        }

                                        //Oppdater CRM image
                                        if (crmResultat > 0)
                                        {
                                            // Chooses the badge shown for a CRM match. Versions 8
                                            // and 9 both show Zendesk, and any version not listed,
                                            // including 2 and 3, shows Superoffice. Without a
                                            // match the "Pluss" badge is shown, unless spesialCrm
                                            // is set.
                                            if (spesialCrm) infoForm.settCrmImage("CRM"); else
                                            if (crmVersjon == "4") infoForm.settCrmImage("Dynamics"); else
                                            if (crmVersjon == "5") infoForm.settCrmImage("Lime"); else
                                            if (crmVersjon == "7") infoForm.settCrmImage("HubSpot"); else
                                            if (crmVersjon == "8") infoForm.settCrmImage("Zendesk"); else
                                            if (crmVersjon == "9") infoForm.settCrmImage("Zendesk"); else
                                            if (crmVersjon == "10") infoForm.settCrmImage("Salesforce"); else infoForm.settCrmImage("Superoffice");
                                        }
                                        else
                                        if (!spesialCrm) infoForm.settCrmImage("Pluss");

                                        //Åpne nettside
                                        if (CrmWebUrlAktiv == 2 || (CrmWebUrlAktiv == 1 && crmResultat > 0))
                                        {
                                            String url = CrmWebUrl.Replace("<%>", callerId);
                                            Program.logger.Info("CrmWebUrl (crmoppslag):" + url);
                                            Process.Start(url);
                                        }

                                        //Treff er ok hvis det er under to treff, eller to treff der personen hører til firmaet
                                        bool crmTreffOk = false;
                                        // A match is clear with zero or one hit. With two hits it
                                        // is clear only when exactly one is a person whose
                                        // crmFirma equals the other hit's crmId, meaning a contact
                                        // and its own company. Two persons, two companies, or
                                        // three or more hits are not clear.
                                        if (crmAntallTreff < 2)
                                            crmTreffOk = true;
                                        else if (crmAntallTreff == 2)
                                        {
                                            if (crmPerson[0] && !crmPerson[1])
                                                crmTreffOk = (crmFirma[0] == crmId[1]);
                                            else if (crmPerson[1] && !crmPerson[0])
                                                crmTreffOk = (crmFirma[1] == crmId[0]);
                                        }
                                        if (crmTreffOk)
                                            logg("LoadDataForCallerAsync crmTreffOk true");
                                        else
                                            logg("LoadDataForCallerAsync crmTreffOk false");

                                        logg("LoadDataForCallerAsync crmResultat:" + crmResultat.ToString());
                                        if (Outgoing)
                                            logg("LoadDataForCallerAsync Outgoing true");
                                        else
                                            logg("LoadDataForCallerAsync Outgoing false");
                                        logg("LoadDataForCallerAsync CrmAutoOppslagsmodusUt:" + CrmAutoOppslagsmodusUt.ToString());
                                        logg("LoadDataForCallerAsync CrmAutoOppslagsmodusInn:" + CrmAutoOppslagsmodusInn.ToString());

                                        // The automatic CRM lookup (trace 'D') runs only for a
                                        // clear match with hits, and only when the auto mode for
                                        // the call's direction is 1.
                                        if (crmTreffOk && crmResultat > 0 && ((Outgoing && CrmAutoOppslagsmodusUt == 1) || (!Outgoing && CrmAutoOppslagsmodusInn == 1)))
                                        {
                                            crmoppslag(callerId, Outgoing, false, false, false, 'D', 0, 0, false);
                                        }

                                        logg("LoadDataForCallerAsync crmResultat:" + crmResultat.ToString());

                                        logg("LoadDataForCallerAsync crmVersjon:" + crmVersjon);
                                        logg("LoadDataForCallerAsync trace:" + trace);
                                        logg("LoadDataForCallerAsync CrmHistorikkInn:" + CrmHistorikkInn.ToString());
                                        logg("LoadDataForCallerAsync CrmHistorikkUt:" + CrmHistorikkUt.ToString());

                                        // Call-log entries are created only for CRM versions 4, 5,
                                        // 7 and 8, and only from trace 'A'. The history flag for
                                        // the direction must be 1 and the auto mode 5 or 3. The
                                        // first hit's id, company and person flag are passed, and
                                        // the two modes differ only in the tag text.
                                        if (crmResultat > 0 && (crmVersjon == "4" || crmVersjon == "5" || crmVersjon == "7" || crmVersjon == "8"))
                                        {
                                            if (Outgoing && CrmHistorikkUt == 1 && trace == 'A' && CrmAutoOppslagsmodusUt == 5)
                                                crmOpprettSamtaleloggUt(callerId, Outgoing, false, crmId[0], crmFirma[0], crmPerson[0], "LoadDataForCaller(1)");
                                            else if (!Outgoing && CrmHistorikkInn == 1 && trace == 'A' && CrmAutoOppslagsmodusInn == 5)
                                                crmOpprettSamtaleloggInn(callerId, crmId[0], crmFirma[0], crmPerson[0], "LoadDataForCaller(1)");
                                            else if (Outgoing && CrmHistorikkUt == 1 && trace == 'A' && CrmAutoOppslagsmodusUt == 3)
                                                crmOpprettSamtaleloggUt(callerId, Outgoing, false, crmId[0], crmFirma[0], crmPerson[0], "LoadDataForCaller(2)");
                                            else if (!Outgoing && CrmHistorikkInn == 1 && trace == 'A' && CrmAutoOppslagsmodusInn == 3)
                                                crmOpprettSamtaleloggInn(callerId, crmId[0], crmFirma[0], crmPerson[0], "LoadDataForCaller(2)");
                                        }
                                    }
                                }));

                            }
                            else
                            {

                                logg("[LoadDataForCaller:] Oppslag 1881+CRM");
                                //ingen CRM - kun oppslag 1881
                                oppslag1881(callerId);
                                if (VisOppslagsvindu)
                                {
                                    infoForm.nummerInfo = txt1881tekst2 + Environment.NewLine + "tel:" + callerId;
                                    infoForm.label2textOgPosisjon(txt1881tekst2);
                                    infoForm.label3text(txt1881tekst3);
                                    infoForm.label4text(txt1881tekst4);
                                    infoForm.flereTreff(flereTreff1881, 1);
                                    if (MBNinfotekst != "") infoForm.label7text(MBNinfotekst);

                                    if (xFullversjon)
                                    {
                                        logg("[LoadDataForCaller:] xFullversjon crmVersjon :" + crmVersjon + " CrmWebUrl:" + CrmWebUrl + " CrmAutoOppslagsmodusInn:" + CrmAutoOppslagsmodusInn);
                                        // For CRM version 1, with a web URL set and incoming auto
                                        // mode 1, an x full licence starts the URL lookup with
                                        // trace 'E'. The incoming mode is checked here even for
                                        // outgoing calls.
                                        if (crmVersjon == "1" && CrmWebUrl != "" && CrmAutoOppslagsmodusInn == 1)
                                        {
                                            crmoppslag(callerId, Outgoing, false, false, false, 'E', 0, 0, false);
                                        }
                                    }
                                    if (medCrm && crmVersjon == "1")
                                        infoForm.settCrmImage("CRM");
                                }
                            }
                        }

                        // For click-to-call, label 7 shows the notice to watch the phone. It
                        // replaces any MBNinfotekst set above.
                        if (mbnC2c)
                        {
                            if (VisOppslagsvindu) infoForm.label7text("Følg med på din mobil");
                        }

                        if (medtimer)
                        {
                            logg("[LoadDataForCaller:] Starter timer for lukking av samtalevindu (loadDataForCaller)");
                            // The close timer starts only when the caller asks for it, after all
                            // window content has been set.
                            _timerLukkSamtalevindu.Start();
                        }

                        status = "10";
                        logg("[LoadDataForCaller:] Debug (LoadDataForCaller:1)");
                        // Processes pending messages again so the finished labels and badge draw
                        // before the method returns.
                        System.Windows.Forms.Application.DoEvents();
                        logg("[LoadDataForCaller:] Debug (LoadDataForCaller:2)");

                    }
                    catch (Exception e)
                    {
                        // Logs any failure during window set-up or lookup together with the status
                        // marker. The method still returns true.
                        logg("[LoadDataForCaller:] Exception Message (LoadDataForCaller (1) status:" + status + "): " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the inner block, such as in the first log lines, and
                // logs them with the status marker.
                logg("[LoadDataForCaller:] Exception Message (LoadDataForCaller (2) status:" + status + "): " + e.Message);
            }
            return true;
        }
    }
}
