/*
 * Rebuilds the tray icon's context menu each time it opens and routes every click to an action
 * method. The opening handler lets hostManager fill the menu and then appends the app's own items
 * and a help submenu. That submenu depends on CRM mode, version string, test flag and edition
 * flags. The actions include status windows created on the UI thread and the static logger with
 * daily and size-based rotation. Others are registry switches followed by a restart, update check
 * and installer download, simulated test calls, and busylight control that tracks call ids.
 */
using AutoUpdaterDotNET;
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        void startForm1(string formCaption)
        {
            // Records the last step reached so the exception log line shows where creating the
            // window failed.
            string showFormError = "1";
            try
            {
                logg("startForm1" + formCaption);
                // When called from another thread, the method re-runs itself on the UI thread
                // through sjekkForm.Invoke, which waits for it; only that inner call creates the
                // window.
                if (sjekkForm.InvokeRequired)
                {
                    StartConversationFormHandler d = new StartConversationFormHandler(startForm1);
                    sjekkForm.Invoke(d, new object[] {formCaption});
                }
                else
                {
                    showFormError = "2";
                    // A new window is made on each call and infoForm1 refers to it from then on;
                    // the earlier window is not closed here.
                    infoForm1 = new FormSamtalestatus();
                    infoForm1.Text = formCaption;
                    showFormError = "2";
                    // Editions without ads have the ad area removed.
                    if (!annonseversjon) infoForm1.fjernAnnonse();
                    showFormError = "3";
                    // The first two branches give the same mobile caption; any edition not listed
                    // there gets the third caption, and each caption names the reseller and its
                    // phone number.
                    if (MBNstandaloneVersjon || MBNclickToCallVersjon) infoForm1.settCaption("SmartCall for Mobil levert av " + forhandlernavn + " - Telefon " + forhandlerTlf);
                    else if (TeliastandaloneVersjon || TeliaClickToCallVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon) infoForm1.settCaption("SmartCall for Mobil levert av " + forhandlernavn + " - Telefon " + forhandlerTlf);
                    else infoForm1.settCaption("SmartCall for Skype levert av " + forhandlernavn + " - Telefon " + forhandlerTlf);
                    showFormError = "4";
                    // The editions listed here also have a set of menus stripped from the window.
                    if (MBNstandaloneVersjon || TeliastandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon) infoForm1.fjernSkypeMenyer();
                    showFormError = "6";

                    infoForm1.Show();
                }
            }
            catch (Exception ex)
            {
                logg("Exception Message (startForm1 " + showFormError + "): " + ex.Message);
            }
        }

        void startForm2(string formCaption)
        {
            // Same steps as startForm1 for the second window, but with no try block, so an
            // exception reaches the caller.
            logg("startForm2" + formCaption);
            if (sjekkForm.InvokeRequired)
            {
                StartConversationFormHandler d = new StartConversationFormHandler(startForm2);
                sjekkForm.Invoke(d, new object[] { formCaption });
            }
            else
            {
                infoForm2 = new FormSamtalestatus();
                infoForm2.Text = formCaption;
                if (!annonseversjon) infoForm2.fjernAnnonse();
                if (MBNstandaloneVersjon || MBNclickToCallVersjon) infoForm2.settCaption("SmartCall for Mobil levert av " + forhandlernavn + " - Telefon " + forhandlerTlf);
                else if (TeliastandaloneVersjon || TeliaClickToCallVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon) infoForm2.settCaption("SmartCall for Mobil levert av " + forhandlernavn + " - Telefon " + forhandlerTlf);
                else infoForm2.settCaption("SmartCall for Skype levert av " + forhandlernavn + " - Telefon " + forhandlerTlf);
                if (MBNstandaloneVersjon || TeliastandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon) infoForm2.fjernSkypeMenyer();

                infoForm2.Show();
            }
        }
    

        public static void logg(string value)
        {
            // Rotates when the day changes or the running size estimate passes 24,000,000: the
            // current SmartCall.log in the user's temp folder is renamed to SmartCall.log.old.log,
            // replacing any older backup, so at most one backup is kept.
            if (Loggdato != DateTime.Now.Date || Loggsize > 24000000)
            {
                Loggdato = DateTime.Now.Date;
                Loggsize = 0;
                string filename = Path.GetTempPath() + "SmartCall.log";
                if (File.Exists(filename))
                {
                    if (File.Exists(filename + ".old.log")) File.Delete(filename + ".old.log");
                    File.Move(filename, filename + ".old.log");
                }

            }
            // Size is estimated, not measured: message length plus 25 per entry, so a 75-character
            // message adds 100.
            Loggsize = Loggsize + value.Length + 25;

            // The message itself is written by Program.logger, after the rotation check.
            Program.logger.Info(value);
        }

        public void logg2(string value, int iconvalue, string beskjed)
        {
            // Same rotation and size estimate as logg, but this instance method also updates the
            // tray icon through settIconStatus before writing.
            if (Loggdato != DateTime.Now.Date || Loggsize > 24000000)
            {
                Loggdato = DateTime.Now.Date;
                Loggsize = 0;
                string filename = Path.GetTempPath() + "SmartCall.log";
                if (File.Exists(filename))
                {
                    if (File.Exists(filename + ".old.log")) File.Delete(filename + ".old.log");
                    File.Move(filename, filename + ".old.log");
                }

            }
            Loggsize = Loggsize + value.Length + 25;

            settIconStatus(iconvalue, beskjed);
            Program.logger.Info(value);
        }

        private void meny_ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Without a hostManager there is nothing to build the menu from, so the handler
                // logs and returns before creating any items.
                if (hostManager == null)
                {
                    logg("Hostmanager er ikke initiert, meny kan ikke åpnes");
                    return;
                }
                logg("ContextMenuStrip_Opening: Initierer meny");

                // Every item is created anew on each opening, so flags and settings changed since
                // the last opening are reflected.
                ToolStripMenuItem hjelpMenyen = new ToolStripMenuItem();
                ToolStripMenuItem hjelpesenterItem = new ToolStripMenuItem();
                ToolStripMenuItem supportItem = new ToolStripMenuItem();
                ToolStripMenuItem loggfilItem = new ToolStripMenuItem();
                ToolStripMenuItem lisensItem = new ToolStripMenuItem();
                ToolStripMenuItem diagnosebItem = new ToolStripMenuItem();

                ToolStripMenuItem testsamtaleStartInn = null;
                ToolStripMenuItem testsamtaleStartUt = null;
                ToolStripMenuItem testsamtaleStopp = null;
                // The three test items exist only with testoppslag; otherwise they stay null and
                // are referenced only in the testoppslag branches below.
                if (testoppslag)
                {
                    testsamtaleStartInn = new ToolStripMenuItem();
                    testsamtaleStartUt = new ToolStripMenuItem();
                    testsamtaleStopp = new ToolStripMenuItem();
                    testsamtaleStartInn.Name = "testsamtaleStartInn";
                    testsamtaleStartInn.Text = "Start testoppslag Inn";
                    testsamtaleStartUt.Name = "testsamtaleStartUt";
                    testsamtaleStartUt.Text = "Start testoppslag Ut";
                    testsamtaleStopp.Name = "testsamtaleStopp";
                    testsamtaleStopp.Text = "Avslutt testoppslag";
                    testsamtaleStartInn.Click += new System.EventHandler(meny_TestInnStartItem_Click);
                    testsamtaleStartUt.Click += new System.EventHandler(meny_TestUtStartItem_Click);
                    testsamtaleStopp.Click += new System.EventHandler(meny_TestStoppItem_Click);
                }

                ToolStripMenuItem SmartCallOmstartItem = null;
                // Restart is offered in every variant of the help submenu.
                SmartCallOmstartItem = new ToolStripMenuItem();
                SmartCallOmstartItem.Name = "SmartCallOmstart";
                SmartCallOmstartItem.Text = "SmartCall omstart";
                SmartCallOmstartItem.Click += new System.EventHandler(meny_SmartCallOmstart_Click);


                ToolStripMenuItem SmartCallSoLagreResetItem = null;
                SmartCallSoLagreResetItem = new ToolStripMenuItem();
                SmartCallSoLagreResetItem.Name = "SuperOffice utlogging";
                SmartCallSoLagreResetItem.Text = "SuperOffice utlogging";
                SmartCallSoLagreResetItem.Click += new System.EventHandler(meny_SmartCallSoLagreReset_Click);

                ToolStripMenuItem SmartCallOppdateringItem = null;
                SmartCallOppdateringItem = new ToolStripMenuItem();
                SmartCallOppdateringItem.Name = "SmartCallOppdatering";
                SmartCallOppdateringItem.Text = "Sjekk for oppdatering til ny versjon";
                SmartCallOppdateringItem.Click += new System.EventHandler(meny_SmartCallOppdatering_Cick);

                ToolStripMenuItem SmartCallLastnedOppdateringItem = null;
                SmartCallLastnedOppdateringItem = new ToolStripMenuItem();
                SmartCallLastnedOppdateringItem.Name = "SmartCallLastnedOppdatering";
                SmartCallLastnedOppdateringItem.Text = "last ned og installer siste versjon (krever adminrettigheter";
                SmartCallLastnedOppdateringItem.Click += new System.EventHandler(meny_SmartCallLastnedOppdatering_Cick);

                ToolStripMenuItem SoOnlineNyLogin = null;
                SoOnlineNyLogin = new ToolStripMenuItem();
                SoOnlineNyLogin.Name = "NySoInnlogging";
                SoOnlineNyLogin.Text = "Ny innlogging i SuperOffice Online";
                SoOnlineNyLogin.Click += new System.EventHandler(meny_soNyLogin_Cick);

                ToolStripMenuItem NullstillOppslagsvindu = null;
                NullstillOppslagsvindu = new ToolStripMenuItem();
                NullstillOppslagsvindu.Name = "Nullstill plassering oppslagsvindu";
                NullstillOppslagsvindu.Text = "Nullstill plassering oppslagsvindu";
                NullstillOppslagsvindu.Click += new System.EventHandler(meny_NullstillOppslagsvindu_Click);



                ToolStripMenuItem endringsloggItem = new ToolStripMenuItem();
                ToolStripMenuItem hvaErItem = new ToolStripMenuItem();

                hjelpMenyen.Name = "Hjelp";
                hjelpMenyen.Text = "Hjelp";
                hjelpesenterItem.Name = "Hjelpesenter";
                hjelpesenterItem.Text = "Hjelpesenter";
                supportItem.Name = "support";
                supportItem.Text = "Kontakt brukerstøttte";
                loggfilItem.Name = "loggfil";
                loggfilItem.Text = "Vis loggfil i utforsker";
                lisensItem.Name = "lisens";
                lisensItem.Text = "Vis/endre lisensnøkkel";
                diagnosebItem.Name = "MBNdiagnose";
                diagnosebItem.Text = "Telenor MBN diagnose";
                endringsloggItem.Name = "Endringslogg";
                endringsloggItem.Text = "Endringslogg (ver " + Program.thisversion + ")";
                hvaErItem.Name = "HvaEr";
                hvaErItem.Text = "Hva er SmartCall";

                hjelpesenterItem.Click += new System.EventHandler(meny_showUserManualItem_Click);
                supportItem.Click += new System.EventHandler(meny_support_Click);
                // The log-file item is wired to meny_diagnoseb_Click, which opens
                // ShowDiagnosebForm, while diagnosebItem is wired to the mobile status window.
                loggfilItem.Click += new System.EventHandler(meny_diagnoseb_Click);
                lisensItem.Click += new System.EventHandler(meny_lisens_Click);
                endringsloggItem.Click += new System.EventHandler(meny_showEndringslogg_Click);
                hvaErItem.Click += new System.EventHandler(meny_showHvaErSmartCall_Click);
                diagnosebItem.Click += new System.EventHandler(meny_visMobilstatusVinduItem_Click);

                // The help submenu is one of twelve fixed lists. CRM mode 2 with xFullversjon adds
                // the new-login item. testoppslag inserts the three test items after the licence
                // item. diagnosebItem appears only when apiUser is set and none of the listed
                // editions is active.
                if (crmVersjon == "2" && xFullversjon)
                {
                    if (testoppslag)
                    {
                        // An empty apiUser or any listed edition drops diagnosebItem from the
                        // list.
                        if (apiUser == "" || MBNstandaloneVersjon || TeliastandaloneVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon)
                            hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, testsamtaleStartInn, testsamtaleStartUt, testsamtaleStopp, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, SoOnlineNyLogin, endringsloggItem, hvaErItem });
                        else
                            hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, diagnosebItem, testsamtaleStartInn, testsamtaleStartUt, testsamtaleStopp, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, SoOnlineNyLogin, endringsloggItem, hvaErItem });
                    }
                    else
                    {
                        if (apiUser == "" || MBNstandaloneVersjon || TeliastandaloneVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon)
                            hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, SoOnlineNyLogin, endringsloggItem, hvaErItem });
                        else
                            hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, diagnosebItem, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, SoOnlineNyLogin, endringsloggItem, hvaErItem });
                    }
                }
                else
                {
                    // A blank version, '0.0.0000' or this one specific version string still get
                    // the check-for-update item; any other version gets only the
                    // download-and-install item.
                    if (SOversion == "" || SOversion == "0.0.0000" || SOversion == "8.5.7185")
                    {
                        if (testoppslag)
                        {
                            if (apiUser == "" || MBNstandaloneVersjon || TeliastandaloneVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon)
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, testsamtaleStartInn, testsamtaleStartUt, testsamtaleStopp, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                            else
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, diagnosebItem, testsamtaleStartInn, testsamtaleStartUt, testsamtaleStopp, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                        }
                        else
                        {
                            if (apiUser == "" || MBNstandaloneVersjon || TeliastandaloneVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon)
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                            else
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, diagnosebItem, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallOppdateringItem, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                        }

                    }
                    else
                    {
                        // Same lists as the branch above, minus the check-for-update item.
                        if (testoppslag)
                        {
                            if (apiUser == "" || MBNstandaloneVersjon || TeliastandaloneVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon)
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, testsamtaleStartInn, testsamtaleStartUt, testsamtaleStopp, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                            else
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, diagnosebItem, testsamtaleStartInn, testsamtaleStartUt, testsamtaleStopp, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                        }
                        else
                        {
                            if (apiUser == "" || MBNstandaloneVersjon || TeliastandaloneVersjon || UnifonstandaloneVersjon || TalkmorestandaloneVersjon || MBNclickToCallVersjon || TeliaClickToCallVersjon)
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                            else
                                hjelpMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hjelpesenterItem, supportItem, loggfilItem, lisensItem, diagnosebItem, SmartCallOmstartItem, NullstillOppslagsvindu, SmartCallLastnedOppdateringItem, endringsloggItem, hvaErItem });
                        }
                    }
                }

                // Explicitly lets the menu open after it has been rebuilt.
                e.Cancel = false;
                // hostManager supplies its own entries first; everything added below is appended
                // after them in this order, ending with the separator, the optional admin item and
                // Exit.
                hostManager.BuildServerAssociations();
                hostManager.BuildContextMenu(notifyIcon.ContextMenuStrip);
                if (TeliaVersjon) notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Avslutte pågående samtale", new System.EventHandler(meny_avsluttsamtale_Click)));
                // New call, call list, settings and the two directory search items are added in
                // every case.
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Start ny samtale", new System.EventHandler(meny_startsamtale_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Anropsliste", new System.EventHandler(meny_anropsliste_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Innstillinger", new System.EventHandler(meny_innstillinger_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("&Søk på www.1881.no", new System.EventHandler(meny_show1881Item_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Katalogsøk (1881)", new System.EventHandler(meny_show1881APIItem_Click)));
                if (annonseversjon) notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Annonseliste", new System.EventHandler(meny_annonseliste_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Kontakt SmartCall partner", new System.EventHandler(meny_forhandler_Click)));
                // The upgrade item is hidden once either full-version flag is set.
                if (!MBNFullversjon && !TeliaFullversjon) notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Oppgradere SmartCall", new System.EventHandler(meny_OppgradereItem_Click)));
                if (busylightAktiver)
                {
                    notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Sett Busylight opptatt", new System.EventHandler(meny_BusyLightOpptattItem_Click)));
                    notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Sett BusyLight ledig", new System.EventHandler(meny_BusyLightLedigItem_Click)));
                }

                ToolStripMenuItem menuSoWeb = null;
                ToolStripMenuItem menuSoWin = null;
                // CRM mode 3 adds a client-type submenu whose two items mirror
                // CrmOppslagTypeWeburl, so exactly one is checked when the menu opens.
                if (crmVersjon == "3")
                {
                    menuSoWeb = new ToolStripMenuItem();
                    menuSoWin = new ToolStripMenuItem();

                    menuSoWeb.Name = "menuSoWeb";
                    menuSoWeb.Text = "Web klient (nettleser)";
                    menuSoWin.Name = "menuSoWin";
                    menuSoWin.Text = "Windows klient (program)";
                    menuSoWeb.Click += new System.EventHandler(meny_SoKlientWeb_Click);
                    menuSoWin.Click += new System.EventHandler(meny_SoKlientWin_Click);
                    menuSoWeb.Checked = CrmOppslagTypeWeburl;
                    menuSoWin.Checked = !CrmOppslagTypeWeburl;

                    ToolStripMenuItem crmSoMenyen = new ToolStripMenuItem();
                    crmSoMenyen.Name = "SuperOffice klient";
                    crmSoMenyen.Text = "SuperOffice klient";
                    notifyIcon.ContextMenuStrip.Items.Add(crmSoMenyen);
                    crmSoMenyen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuSoWeb, menuSoWin });
                }
                notifyIcon.ContextMenuStrip.Items.Add(hjelpMenyen);
                if (TelenorMittMbn && NyTelenorMittMbn) notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Vis Telenor Mitt MBN", new System.EventHandler(meny_VisTelenorMittMBN_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                // The user-messaging item appears only when the first four characters of the
                // licence key equal adminKode.
                if (Program.lisenskey.Substring(0, 4) == adminKode) notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("Send melding til brukere", new System.EventHandler(meny_SendMessageItem_Click)));
                notifyIcon.ContextMenuStrip.Items.Add(hostManager.ToolStripMenuItemWithHandler("&Avslutt", new System.EventHandler(exitItem_Click)));

                logg("ContextMenuStrip_Opening: Initierer meny Ok");
            }
            catch (Exception ex)
            {
                logg("Exception Message (ContextMenuStrip_Opening): " + ex.Message);
            }
        }

        /// <summary>
        /// The click handlers below forward to an action method; only the directory-search handler
        /// adds a step of its own.
        /// </summary>
        private void meny_avsluttsamtale_Click(object sender, EventArgs e)
        {
            AvsluttSamtale();
        }
        private void meny_startsamtale_Click(object sender, EventArgs e)
        {
            StartSamtale();
        }
        private void meny_anropsliste_Click(object sender, EventArgs e)
        {
            ShowAnropsliste();
        }
        private void meny_innstillinger_Click(object sender, EventArgs e)
        {
            ShowInnstillinger();
        }
        private void meny_show1881Item_Click(object sender, EventArgs e)
        {
            Show1881();
        }
        private void meny_show1881APIItem_Click(object sender, EventArgs e)
        {
            // The warning is shown when med1881pluss is off, and the search window opens in either
            // case.
            if (!med1881pluss) advarsel1881API();
            Show1881API();
        }
        private void meny_annonseliste_Click(object sender, EventArgs e)
        {
            ShowAnnonseliste();
        }
        private void meny_showEndringslogg_Click(object sender, EventArgs e)
        {
            Endringslogg();
        }
        private void meny_showHvaErSmartCall_Click(object sender, EventArgs e)
        {
            HvaErSmartCall();
        }
        private void meny_showUserManualItem_Click(object sender, EventArgs e)
        {
            ShowUserManualForm();
        }
        private void meny_diagnoseb_Click(object sender, EventArgs e)
        {
            ShowDiagnosebForm();
        }
        private void meny_lisens_Click(object sender, EventArgs e)
        {
            ShowLisensForm();
        }
        private void meny_support_Click(object sender, EventArgs e)
        {
            ShowSupportForm();
        }
        private void meny_forhandler_Click(object sender, EventArgs e)
        {
            ShowForhandlerForm();
        }
        private void meny_test1Item_Click(object sender, EventArgs e)
        {
            test1();
        }
        private void meny_test2Item_Click(object sender, EventArgs e)
        {
            test2();
        }
        private void meny_visMobilstatusVinduItem_Click(object sender, EventArgs e)
        {
            visMobilstatusVindu();
        }

        private void meny_SendMessageItem_Click(object sender, EventArgs e)
        {
            SendMessage();
        }
        private void meny_OppgradereItem_Click(object sender, EventArgs e)
        {
            OppgradereSmartCall();
        }

        private void meny_TestInnStartItem_Click(object sender, EventArgs e)
        {
            testInnStart();
        }
        private void meny_TestUtStartItem_Click(object sender, EventArgs e)
        {
            testUtStart();
        }
        private void meny_TestStoppItem_Click(object sender, EventArgs e)
        {
            testStopp();
        }
        private void meny_SmartCallOmstart_Click(object sender, EventArgs e)
        {
            SmartCallOmstart();
        }

        private void meny_SmartCallSoLagreReset_Click(object sender, EventArgs e)
        {
            SmartCallSoLagreReset();
        }

        private void meny_NullstillOppslagsvindu_Click(object sender, EventArgs e)
        {
            NullstillOppslagsvindu();
        }

        private void meny_SmartCallOppdatering_Cick(object sender, EventArgs e)
        {
            SmartCallOppdatering();
        }
        private void meny_SmartCallLastnedOppdatering_Cick(object sender, EventArgs e)
        {
            SmartCallLastnedOppdatering();
        }
        private void meny_soNyLogin_Cick(object sender, EventArgs e)
        {
            soNyLogin();
        }



        private void meny_BusyLightOpptattItem_Click(object sender, EventArgs e)
        {
            // Manual busy and free use the call id 'manuell'; BusyLightLedig clears the whole call
            // list for that id, so a manual free turns the light green.
            BusyLightOpptatt("Manuell meny", "manuell");
        }

        private void meny_BusyLightLedigItem_Click(object sender, EventArgs e)
        {
            BusyLightLedig("Manuell meny", "manuell");
        }

        private void NullstillOppslagsvindu()
        {
            // Only the in-memory position is reset here.
            plassering.X = 0;
            plassering.Y = 0;

        }

        private void meny_SoKlientWeb_Click(object sender, EventArgs e)
        {
            SoKlientWeb(sender);
        }
        private void meny_SoKlientWin_Click(object sender, EventArgs e)
        {
            SoKlientWin(sender);
        }

        private void meny_VisTelenorMittMBN_Click(object sender, EventArgs e)
        {
            VisTelenorMittMBN(sender);
        }

        private void VisTelenorMittMBN(object sender)
        {
            // Shown, restored from minimized and raised, so the window surfaces even if it was
            // minimized or behind others.
            fMittMbn.Show();
            fMittMbn.WindowState = FormWindowState.Normal;
            fMittMbn.BringToFront();
        }
        private void SkjulTelenorMittMBN(object sender)
        {
            fMittMbn.Hide();
        }

        private void SoKlientWin(object sender)
        {
            // The choice is kept in memory, shown on the clicked item and stored under HKCU as '0'
            // or '1'; the other item's check mark is set from the flag the next time the menu
            // opens.
            CrmOppslagTypeWeburl = false;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            item.Checked = true;
            // CreateSubKey opens the key with write access, creating it if it does not exist yet.
            RegistryKey key2 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
            if (key2 == null)
            {
            }
            else
            {
                key2.SetValue("CrmOppslagTypeWeburl", CrmOppslagTypeWeburl ? "1" : "0");
            }
            key2.Close();
        }
        private void SoKlientWeb(object sender)
        {
            // Same as SoKlientWin with the flag set to true, stored as '1'.
            CrmOppslagTypeWeburl = true;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            item.Checked = true;
            RegistryKey key2 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
            if (key2 == null)
            {
            }
            else
            {
                key2.SetValue("CrmOppslagTypeWeburl", CrmOppslagTypeWeburl ? "1" : "0");
            }
            key2.Close();
        }

        private void soNyLogin()
        {
            RegistryKey key2 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
            if (key2 == null)
            {
            }
            else
            {
                // Blanking the stored customer, URL and refresh token before the restart means
                // startup finds no saved session values.
                key2.SetValue("SoOnlineCustomer", "");
                key2.SetValue("SoOnlineWebUrl", "");
                key2.SetValue("SoOnlineRefreshToken", "");
            }
            key2.Close();

            restart(false);
        }

        private void SendMessage()
        {
            // Only one send-message window at a time: a second click reactivates and restores it,
            // and the FormClosing handler clears the field so the next click creates a new one.
            if (fSendMessage == null)
            {
                fSendMessage = new FormSendMessage();
                fSendMessage.init(this);
                fSendMessage.FormClosing += new FormClosingEventHandler(fManage_FormSendMessageClosing);
                fSendMessage.Show();
            }
            else
            {
                fSendMessage.Activate();
                fSendMessage.WindowState = FormWindowState.Normal;
            }
        }
        public void fManage_FormSendMessageClosing(object sender, FormClosingEventArgs e)
        {
            fSendMessage = null;
        }


        public void fManage_FormNyCrmKontaktClosing(object sender, FormClosingEventArgs e)
        {
            fNyCrmKontakt = null;
        }

        private void SmartCallOppdatering()
        {
            try
            {
                logg("SmartCallOppdatering sjekker manuelt");
                // autoUpdaterInstallert is read as soon as Start returns; when it is set, services
                // are stopped and the process is killed instead of being closed normally.
                AutoUpdater.Start("https://www.vendor.example/filer/smartcall/SmartCallUpdaterPreview.xml");
                if (autoUpdaterInstallert)
                {
                    logg("SmartCallOppdatering oppdatert manuelt");
                    // avsluttTjenester must run before Kill, since Kill ends the process at once
                    // with no further cleanup.
                    avsluttTjenester(true, 11);
                    Process.GetCurrentProcess().Kill();

                }
                else logg("SmartCallOppdatering ingen oppdatering");
            }
            catch (Exception ex)
            {
                logg("SmartCallOppdatering: " + ex.Message);
            }
        }

        private void SmartCallLastnedOppdatering()
        {
            try
            {


                logg("SmartCallLastnedOppdatering");

                // 1 picks the plain installer, 2 the CRM installer and 9 stops after a warning.
                // Without medCrm, or with a mode other than 2 or 3, the plain one is used. Mode 2
                // always takes the CRM one, and mode 3 takes it only when SOversion starts with
                // '1'.
                int smartCallversion = 1;
                if (medCrm && crmVersjon == "2")
                {
                    logg("SmartCallLastnedOppdatering SO Online");
                    smartCallversion = 2;
                }
                else if (medCrm && crmVersjon == "3")
                {
                    logg("SmartCallLastnedOppdatering SO Onprem " + SOversion);
                    if (SOversion.StartsWith("1")) smartCallversion = 2;
                    else
                    {
                        smartCallversion = 9;
                        MessageBox.Show("Det benyttes en eldre versjon av SuperOffice så det må avklares først om instllasjonsfil for siste utgave kan benyttes.");
                    }

                }
                if (!(smartCallversion == 9))
                {
                    string SmartCallSetupfile = "";
                    if (smartCallversion == 1) SmartCallSetupfile = "SetupZenneLin.exe";
                    else SmartCallSetupfile = "SetupZenneLin-for-SuperOffice.exe";

                    // The download is synchronous, so the UI waits for it; the file goes to the
                    // user's Downloads folder and replaces one of the same name.
                    using (System.Net.WebClient client = new System.Net.WebClient())
                    {
                        string downloadsPath = GetDownloadsPath();
                        string path1 = System.IO.Path.Combine(downloadsPath, SmartCallSetupfile);
                        logg("SmartCallLastnedOppdatering https://www.vendor.example/filer/smartcall/" + SmartCallSetupfile);
                        logg("SmartCallLastnedOppdatering " + path1);
                        client.DownloadFile("https://www.vendor.example/filer/smartcall/" +
                              SmartCallSetupfile, path1);


                        ProcessStartInfo proc = new ProcessStartInfo();
                        // UseShellExecute is required for the 'runas' verb, which asks Windows to
                        // start the installer elevated; declining the prompt throws and ends in
                        // the catch.
                        proc.UseShellExecute = true;
                        // The working directory is the root of the Downloads drive, for example
                        // 'C:\'.
                        proc.WorkingDirectory = System.IO.Path.GetPathRoot(path1);
                        proc.FileName = path1;
                        proc.Verb = "runas";
                        proc.Arguments = "";
                        System.Diagnostics.Process.Start(proc);
                    }
                }
            }
            catch (Exception ex)
            {
                logg("SmartCallLastnedOppdatering: " + ex.Message);
            }
        }

        public static string GetDownloadsPath()
        {
            // The known-folder lookup needs Windows major version 6 or later; older systems get
            // NotSupportedException.
            if (Environment.OSVersion.Version.Major < 6) throw new NotSupportedException();
            IntPtr pathPtr = IntPtr.Zero;
            try
            {
                // The shell returns a COM-allocated string; it is copied into a managed string,
                // and the finally block frees it, which does nothing if pathPtr is still zero.
                SHGetKnownFolderPath(ref FolderDownloads, 0, IntPtr.Zero, out pathPtr);
                return Marshal.PtrToStringUni(pathPtr);
            }
            finally
            {
                Marshal.FreeCoTaskMem(pathPtr);
            }
        }
        private void SmartCallOmstart()
        {
            restart(false);
        }

        private void SmartCallSoLagreReset()
        {
            // Clears the saved SoState value and then restarts so the app starts without it.
            RegistryKey key2 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
            if (key2 != null)
            {

                key2.SetValue("SoState", "");
                key2.Close();
            }
            restart(false);
        }


        private async void testStart(Boolean InnUt)
        {
            // The test number is fixed text plus an 8-digit phone number plus a fixed suffix,
            // encrypted with encryptDataBase32 and wrapped in '#'; inbound uses '21002000',
            // outbound '21001000'.
            var vk = new VoyagerKrypto();
            string telefon;
            if (InnUt) telefon = "21002000";
            else telefon = "21001000";
            string testnr = "TelefontestSmartCall001" + telefon + "22221111";
            testnr = vk.encryptDataBase32(testnr);
            string nummer = "#" + testnr + "#";

            logg("TestStart: " + nummer);

            // Inbound simulates a ringing call with the plain number through ringer, and outbound
            // passes the encoded number to hentSamtaleinfo. Both use call id 'testcall001', which
            // testStopp ends.
            if (InnUt)
            {
                ringer(telefon, "Internt", "", "testcall001", RingerType.Inn, "");
            }
            else
            {
                hentSamtaleinfo(nummer, "", "", false, "testcall001");
            }
        }

        private void testInnStart()
        {
            testStart(true);
        }
        private void testUtStart()
        {
            testStart(false);
        }

        private void testStopp()
        {
            // Ends the test call by the shared id 'testcall001'.
            avsluttMobilSamtale("testcall001");
        }

        private void test1()
        {
            busylight.Alert(Busylight.BusylightColor.Red, Busylight.BusylightSoundClip.PhoneRing2, (Busylight.BusylightVolume)50, "Alert");
        }

        private void test2()
        {
            BusyLightLedig("test2", "manuell");
        }

        private void BusyLightLedig(string txt, string callId)
        {
            try
            {

                // busyLightCallIdListe holds the calls that set the light busy, and the light
                // turns green only when the list is empty; a blank or manual id clears every
                // entry.
                if (callId == "" || callId == "manuell") busyLightCallIdListe.Clear();
                else
                {
                    int busyLightIndex = busyLightCallIdListe.IndexOf(callId);
                    // An unknown id that is not the one just freed clears the whole list; a known
                    // id, or a repeat of the last freed id, only removes that id. Example: with
                    // [A, B], freeing A leaves [B] and no colour change, freeing B empties it and
                    // turns green, and freeing C clears it.
                    if (busyLightIndex == -1 && sisteBusyLightClear != callId)
                    {
                        logg("BusyLight list clear");
                        busyLightCallIdListe.Clear();
                    }
                    else
                    {
                        busyLightCallIdListe.Remove(callId);
                        sisteBusyLightClear = callId;
                    }

                }
                logg("BusyLight Ledig: " + callId + "  ant:" + busyLightCallIdListe.Count.ToString() + " " + txt);
                // Green is set only once no call remains busy; otherwise the current colour stays.
                if (busyLightCallIdListe.Count == 0) busylight.Light(Busylight.BusylightColor.Green, "Green");
            }
            catch (Exception ex)
            {
                logg("Exception BusyLightLedig " + ex);
            }
        }
        private void BusyLightOpptatt(string txt, string callId)
        {
            try
            {
                // Each id is added once; a repeated busy for the same id is logged and the light
                // is set again without a second entry.
                int busyLightIndex = busyLightCallIdListe.IndexOf(callId);
                if (busyLightIndex == -1) busyLightCallIdListe.Add(callId);
                else logg("BusyLight list dobbel");
                logg("BusyLight Opptatt: " + callId + "  ant:" + busyLightCallIdListe.Count.ToString() + " " + txt);
                // busylightPulsOpptatt chooses pulsing with ps over steady red.
                if (busylightPulsOpptatt) busylight.Pulse(ps, "Pulse");
                else busylight.Light(Busylight.BusylightColor.Red, "Red");
            }
            catch (Exception ex)
            {
                logg("Exception BusyLightOpptatt " + ex);
            }
        }

        private void BusyLightRing(string txt)
        {
            try
            {
                logg("BusyLight Ring: " + txt);
                // Ringing leaves the call list unchanged; it either alerts with sound at
                // busylightVolum or shows steady red.
                if (busylightBlinkRing)
                {
                    busylight.Alert(Busylight.BusylightColor.Red, Busylight.BusylightSoundClip.PhoneRing2, (Busylight.BusylightVolume)busylightVolum, "Alert");
                }
                else busylight.Light(Busylight.BusylightColor.Red, "Red");
            }
            catch (Exception ex)
            {
                logg("Exception BusyLightRing " + ex);
            }
        }
        public void fManage_FormVelgMobilbrukereClosing(object sender, FormClosingEventArgs e)
        {
        }

    }
}
