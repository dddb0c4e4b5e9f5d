using System;
using System.Windows.Forms;

namespace ZenneLin
{
    partial class FormInnstillinger
    {
        /// <summary>
        /// Wired to the Click of button1 (the "OK" button) in InitializeComponent; the form's
        /// CancelButton is button2, so Escape never reaches this code and leaves the context
        /// untouched.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // allOK gates two later steps: the whole copy-into-context block and the final
            // Close(). If any check below fails, no setting is changed and the dialog stays open
            // so the user can correct the input.
            bool allOK = true;
            // status is a progress marker that later lines overwrite as stages are reached; the
            // catch block puts it in both the message box and the log, so a failure report shows
            // roughly which part of the save threw.
            string status = "1";
            try
            {
                // Passes when TeliaVersjon is set and textBoxPstnMobilPT holds exactly 8
                // characters, or when any of UnifonVersjon, TelenorMittMbn or TalkmoreVersjon is
                // set. Only the length is tested, not that the characters are digits. Example:
                // TeliaVersjon alone with "1234567" (7 characters) fails; if none of the four
                // flags is set, it fails whatever the number is.
                if ((_CustomApplicationContext.TeliaVersjon && textBoxPstnMobilPT.Text.Length == 8) || _CustomApplicationContext.UnifonVersjon ||_CustomApplicationContext.TelenorMittMbn || _CustomApplicationContext.TalkmoreVersjon)
                {
                    allOK = true;
                }
                else
                {
                    allOK = false;
                    // Execution carries on after the message, so the URI checks below can raise
                    // further messages during the same click.
                    MessageBox.Show("Du må angi mobilnummer for at SmartCall skal fungere.");
                }
                status = "2";
                // crmVersjon is a string, so each branch in this method compares against a text
                // literal rather than a number.
                if (_CustomApplicationContext.crmVersjon == "8")
                {
                    if (textBoxZendeskServiceUri.Text.Length > 7 && textBoxZendeskServiceUri.Text.ToUpper().Substring(0, 8) == "HTTPS://" ) textBoxZendeskServiceUri.Text = textBoxZendeskServiceUri.Text.Substring(8, textBoxZendeskServiceUri.Text.Length - 8);
                    if (textBoxZendeskServiceUri.Text == "")
                    {
                        allOK = false;
                        MessageBox.Show("Det må angis Zendesk Organization Uri, feks mittfirma.zendesk.com");
                    } 
                    else if(!IsValidURI(textBoxZendeskServiceUri.Text))
                    {
                        // Reached only for non-empty text that IsValidURI rejects; allOK is
                        // cleared so the whole save is skipped.
                        allOK = false;
                        MessageBox.Show("Det må angis korrekt Zendesk Organization Uri, feks mittfirma.zendesk.com");                        
                    }
                }
                if (_CustomApplicationContext.crmVersjon == "10")
                {
                    if (textBoxSalesforceUri.Text.Length > 7 && textBoxSalesforceUri.Text.ToUpper().Substring(0, 8) == "HTTPS://") textBoxSalesforceUri.Text = textBoxSalesforceUri.Text.Substring(8, textBoxSalesforceUri.Text.Length - 8);
                    if (textBoxSalesforceUri.Text == "")
                    {
                        allOK = false;
                        MessageBox.Show("Det må angis Salesforce Organization Uri, feks mittfirma.salesforce.com");
                    }
                    else if(!IsValidURI(textBoxSalesforceUri.Text))
                    {
                        allOK = false;
                        MessageBox.Show("Det må angis korrekt Salesforce Organization Uri, feks mittfirma.salesforce.com");                        
                    }
                }
                // Every block below follows one pattern: compare the context value with the
                // control, and on any difference copy the control value and set restart. A later
                // lagreInnstillinger call depends on restart, so a value assigned without setting
                // the flag would not be saved unless something else changed.
                if (allOK)
                {
                    // This block is read only when MBNFullversjon or TeliaFullversjon is set.
                    // Otherwise the values of checkBoxMittMbnAutomatisk, both lookup-window text
                    // boxes and mobilIntegrasjon() are not saved, and checkBox22 is saved only
                    // through the crmVersjon "3" branch.
                    if (_CustomApplicationContext.MBNFullversjon || _CustomApplicationContext.TeliaFullversjon)
                    {
                        // The automatic-lookup checkbox and the programverMobil "1" lookup window
                        // are taken only while NyTelenorMittMbn is false.
                        if (!_CustomApplicationContext.NyTelenorMittMbn)
                        {
                            if (_CustomApplicationContext.TelenorMittMbnAutomatisk != checkBoxMittMbnAutomatisk.Checked)
                            {
                                _CustomApplicationContext.TelenorMittMbnAutomatisk = checkBoxMittMbnAutomatisk.Checked;
                                restart = true;
                            }

                            if (_CustomApplicationContext.programverMobil == "1")
                            {
                                // The comparison is between texts, so "060" against a stored 60
                                // counts as a change even though both parse to the same number.
                                if (_CustomApplicationContext.oppslagsvinduSekunder.ToString() != textBoxOppslagsvinduSekunderTelenor.Text)
                                {
                                    int newValue = 0;
                                    // TryParse leaves newValue at 0 when the text is not a number.
                                    // The range test then rejects it, and oppslagsvinduSekunder
                                    // keeps its old value. Accepted values run from 1 to 1799.
                                    // Example: "30" stores 30; "abc", "0" or "1800" store nothing,
                                    // but restart is still set because the text differed.
                                    Int32.TryParse(textBoxOppslagsvinduSekunderTelenor.Text, out newValue);
                                    if (newValue > 0 && newValue < 1800) _CustomApplicationContext.oppslagsvinduSekunder = newValue;
                                    restart = true;
                                }
                            }
                        }

                        // programverMobil "5" reads the second lookup-window text box but writes
                        // the same oppslagsvinduSekunder field, with the same 1 to 1799 rule.
                        if (_CustomApplicationContext.programverMobil == "5")
                        {
                            if (_CustomApplicationContext.oppslagsvinduSekunder.ToString() != textBoxOppslagsvinduSekunderTalkmore.Text)
                            {
                                int newValue = 0;
                                Int32.TryParse(textBoxOppslagsvinduSekunderTalkmore.Text, out newValue);
                                if (newValue > 0 && newValue < 1800) _CustomApplicationContext.oppslagsvinduSekunder = newValue;
                                restart = true;
                            }
                        }

                        // mobilIntegrasjon() is this form's own method; it is called once for the
                        // comparison and again for the value stored.
                        if (_CustomApplicationContext.mobilIntegrasjon != mobilIntegrasjon())
                        {
                            _CustomApplicationContext.mobilIntegrasjon = mobilIntegrasjon();
                            restart = true;
                        }

                        // checkBox22 feeds crmSoSingleSignon here and again in the crmVersjon "3"
                        // branch; the second comparison finds nothing new if this one already
                        // copied it.
                        if (_CustomApplicationContext.crmSoSingleSignon != checkBox22.Checked)
                            {
                            _CustomApplicationContext.crmSoSingleSignon = checkBox22.Checked;
                            restart = true;
                        }
                        // Marks that the block above finished; the next line overwrites it
                        // straight away with "8".
                        status = "3";
                    }
                    status = "8";
                    // The SMS user, password and admin code are copied as raw text; any
                    // difference, including added spaces, counts as a change.
                    if (_CustomApplicationContext.smsUser != textBox5.Text)
                    {
                        _CustomApplicationContext.smsUser = textBox5.Text;
                        restart = true;
                    }
                    if (_CustomApplicationContext.smsPw != textBox6.Text)
                    {
                        _CustomApplicationContext.smsPw = textBox6.Text;
                        restart = true;
                    }
                    if (_CustomApplicationContext.smsLagre != checkBox2.Checked)
                    {
                        _CustomApplicationContext.smsLagre = checkBox2.Checked;
                        restart = true;
                    }
                    if (_CustomApplicationContext.adminKode != textBox11.Text)
                    {
                        _CustomApplicationContext.adminKode = textBox11.Text;
                        restart = true;
                    }

                    // radioValue is reused for three radio groups in turn and reset to 0 before
                    // each one, so a group with nothing selected is saved as 0.
                    Int32 radioValue = 0;

                    radioValue = 0;
                    // Outgoing lookup mode codes: radioButton3u gives 1, radioButton5u gives 3,
                    // radioButton7u gives 5, none gives 0. All three sit in groupBox1, so at most
                    // one is checked and the order of the ifs does not matter.
                    if (radioButton3u.Checked) radioValue = 1;
                    if (radioButton5u.Checked) radioValue = 3;
                    if (radioButton7u.Checked) radioValue = 5;
                    // For the medCrm and crmVersjon "4" case, both lookup modes are instead
                    // derived from comboBoxDynamicsKontaktkort in that branch further down.
                    if (_CustomApplicationContext.CrmAutoOppslagsmodusUt != radioValue && !(_CustomApplicationContext.medCrm && _CustomApplicationContext.crmVersjon == "4")) //Ikke lagre for Crm4, må lagres til registry sånn at alle brukere får samme innstillinger fra mal, ingen overstyring her.
                    {
                        _CustomApplicationContext.CrmAutoOppslagsmodusUt = radioValue;
                        restart = true;
                    }

                    radioValue = 0;
                    // Incoming codes use the same 1/3/5 scheme with the radio buttons in
                    // groupBox2.
                    if (radioButton3i.Checked) radioValue = 1;
                    if (radioButton5i.Checked) radioValue = 3;
                    if (radioButton7i.Checked) radioValue = 5;
                    if (_CustomApplicationContext.CrmAutoOppslagsmodusInn != radioValue && !(_CustomApplicationContext.medCrm && _CustomApplicationContext.crmVersjon == "4"))
                    {
                        _CustomApplicationContext.CrmAutoOppslagsmodusInn = radioValue;
                        restart = true;
                    }

                    // From here radioValue holds the click-to-call type: mobile 2, Skype 3, Teams
                    // 4, none 0. No CRM branch below reassigns it, so it reaches clickToCallType
                    // unchanged.
                    radioValue = 0;
                    if (radioButtonC2Cmobil.Checked) radioValue = 2;
                    else if (radioButtonC2Cskype.Checked) radioValue = 3;
                    else if (radioButtonC2cTeams.Checked) radioValue = 4;
                    // mobilnr is a field of this form, not a text box. pstnMobil10 is the same
                    // number with "47" in front, for example "91234567" gives "4791234567".
                    if (_CustomApplicationContext.pstnMobil8 != mobilnr && !_CustomApplicationContext.UnifonVersjon) //UnifonVersjon skal ikke lagre mobilnr, dette hentes og settes i config her i programmet.
                    {
                        _CustomApplicationContext.pstnMobil8 = mobilnr;
                        _CustomApplicationContext.pstnMobil10 = "47" + mobilnr;
                        restart = true;
                    }
                    // Only the branch matching crmVersjon runs, so edits on the other CRM tabs are
                    // discarded. crmVersjon "1" takes CrmWebUrl from textBox19, "2" from
                    // textBoxSoWebUrl and "3" from textBoxSoOpWebUrl, all into the same context
                    // field.
                    if (_CustomApplicationContext.crmVersjon == "1")
                    {
                        if (_CustomApplicationContext.CrmWebUrl != textBox19.Text)
                        {
                            _CustomApplicationContext.CrmWebUrl = textBox19.Text;
                            restart = true;
                        }  
                        if (_CustomApplicationContext.CrmFjernPluss47 != checkBoxCrmFjernPluss47.Checked)
                        {
                            _CustomApplicationContext.CrmFjernPluss47 = checkBoxCrmFjernPluss47.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmFjernPlussUtland != checkBoxCrmFjernPlussUtland.Checked)
                        {
                            _CustomApplicationContext.CrmFjernPlussUtland = checkBoxCrmFjernPlussUtland.Checked;
                            restart = true;
                        }
                    }
                    else if (_CustomApplicationContext.crmVersjon == "2")
                    {
                        // Marks entry into the crmVersjon "2" branch for the error report.
                        status = "4";
                         if (_CustomApplicationContext.CrmSoFirmakort != checkBox17.Checked)
                        {
                            _CustomApplicationContext.CrmSoFirmakort = checkBox17.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoHentFirma != checkBox21.Checked)
                        {
                            _CustomApplicationContext.CrmSoHentFirma = checkBox21.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoPersonkort != checkBox23.Checked)
                        {
                            _CustomApplicationContext.CrmSoPersonkort = checkBox23.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoMedServicemodul != checkBox24.Checked)
                        {
                            _CustomApplicationContext.CrmSoMedServicemodul = checkBox24.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoMedServicemodul != checkBox24.Checked)
                        { 
                            _CustomApplicationContext.CrmSoMedServicemodul = checkBox24.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoService != checkBox25.Checked)
                        { 
                            _CustomApplicationContext.CrmSoService = checkBox25.Checked;
                            restart = true;
                        }
                        // SelectedIndex is cast to Int16 for storage; with nothing selected, -1 is
                        // stored. CrmWebUrlAktiv uses the same three-item list ("Nei", "Ved treff
                        // i CRM", "Alltid") in both SuperOffice branches, so index values mean the
                        // same thing in either.
                        if (_CustomApplicationContext.CrmWebUrlAktiv != comboBoxSoWebUrlAktiv.SelectedIndex)
                        { 
                            _CustomApplicationContext.CrmWebUrlAktiv = (Int16)comboBoxSoWebUrlAktiv.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmWebUrl != textBoxSoWebUrl.Text)
                        { 
                            _CustomApplicationContext.CrmWebUrl = textBoxSoWebUrl.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoNySak != checkBox20.Checked)
                        { 
                            _CustomApplicationContext.CrmSoNySak = checkBox20.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoNysamtale != checkBox18.Checked)
                        { 
                            _CustomApplicationContext.CrmSoNysamtale = checkBox18.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoVisKontakt != checkBox26.Checked)
                        { 
                            _CustomApplicationContext.CrmSoVisKontakt = checkBox26.Checked;
                            restart = true;
                        }
                        // Statuses "5" and "6" mark the two combo lookups that go through
                        // comboBoxId, where an index can fall outside the list.
                        status = "5";
                        try
                        {
                            // comboBoxId is a form field that maps a combo position to the id to
                            // store. Lists with at most one entry are skipped. The local try/catch
                            // logs an out-of-range index, such as SelectedIndex -1, and lets the
                            // rest of the save continue instead of reaching the outer handler.
                            if (comboBoxUt.Items.Count > 1 && _CustomApplicationContext.CrmSoNysamtaleUt != comboBoxId[comboBoxUt.SelectedIndex])
                            {
                                _CustomApplicationContext.CrmSoNysamtaleUt = (Int16)this.comboBoxId[comboBoxUt.SelectedIndex];
                                restart = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            CustomApplicationContext.logg("Exception ved lagring av CrmSoNysamtaleUt " + comboBoxUt.Items.Count.ToString() + " " + ex);
                        }
                        status = "6";
                        try
                        {
                            // Same guard and logging as the outgoing combo, for the incoming
                            // activity list.
                            if (comboBoxInn.Items.Count > 1 && _CustomApplicationContext.CrmSoNysamtaleInn != comboBoxId[comboBoxInn.SelectedIndex])
                            {
                                _CustomApplicationContext.CrmSoNysamtaleInn = (Int16)this.comboBoxId[comboBoxInn.SelectedIndex];
                                restart = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            CustomApplicationContext.logg("Exception ved lagring av CrmSoNysamtaleInn " + comboBoxInn.Items.Count.ToString() + " " + ex);
                        }
                        // Marks that both id-mapped combos were handled.
                        status = "7";
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxSoocrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxSoocrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                    }
                    else if (_CustomApplicationContext.crmVersjon == "3")
                    {
                        // A changed textBox15 also sets restartMedConfigupdate, which is passed as
                        // the second argument to lagreInnstillinger. This matches the hidden
                        // label82 and label83 notice that this address is written to
                        // ZenneLin.exe.config and needs a restart.
                        if (_CustomApplicationContext.CrmSoUrl2 != textBox15.Text)
                        {
                            _CustomApplicationContext.CrmSoUrl2 = textBox15.Text;
                            restart = true;
                            restartMedConfigupdate = true;
                        }
                        // radioButton5 is the "Web" option in groupBox3. Its new state is stored
                        // first, so the next test already sees the updated CrmOppslagTypeWeburl.
                        if (_CustomApplicationContext.CrmOppslagTypeWeburl != radioButton5.Checked)
                        { 
                            _CustomApplicationContext.CrmOppslagTypeWeburl = radioButton5.Checked;
                            restart = true;
                        }
                        // textBox3 is saved only when the web option is chosen; an edit to it
                        // while the Windows-client option is checked is discarded.
                        if (_CustomApplicationContext.CrmOppslagTypeWeburl)
                        {
                            if (_CustomApplicationContext.CrmSoUrl1 != textBox3.Text)
                            {
                                _CustomApplicationContext.CrmSoUrl1 = textBox3.Text;
                                restart = true;
                            }
                        }
                        if (_CustomApplicationContext.crmSoSingleSignon != checkBox22.Checked)
                        {
                            _CustomApplicationContext.crmSoSingleSignon = checkBox22.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmSoUser != textBox13.Text)
                        {
                            _CustomApplicationContext.crmSoUser = textBox13.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmSoPw != textBox14.Text)
                        {
                            _CustomApplicationContext.crmSoPw = textBox14.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoNysamtale != checkBox16.Checked)
                        {
                            _CustomApplicationContext.CrmSoNysamtale = checkBox16.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmSoHentFirma != checkBox19.Checked)
                        {
                            _CustomApplicationContext.CrmSoHentFirma = checkBox19.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmWebUrlAktiv != comboBoxSoOpWebUrlAktiv.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmWebUrlAktiv = (Int16)comboBoxSoOpWebUrlAktiv.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmWebUrl != textBoxSoOpWebUrl.Text)
                        {
                            _CustomApplicationContext.CrmWebUrl = textBoxSoOpWebUrl.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxSolcrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxSolcrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                    }
                    //Dynamics
                    else if (_CustomApplicationContext.crmVersjon == "4")
                    {
                        if (_CustomApplicationContext.DynamicsBrukernavn != textBoxDynamicsBrukernavn.Text)
                        {
                            _CustomApplicationContext.DynamicsBrukernavn = textBoxDynamicsBrukernavn.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.DynamicsAppId != textBoxDynamicsAppId.Text)
                        {
                            _CustomApplicationContext.DynamicsAppId = textBoxDynamicsAppId.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.DynamicsTenant != textBoxDynamicsTenant.Text)
                        {
                            _CustomApplicationContext.DynamicsTenant = textBoxDynamicsTenant.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.DynamicsOrganizationUri != textBoxDynamicsOrganizationUri.Text)
                        {
                            _CustomApplicationContext.DynamicsOrganizationUri = textBoxDynamicsOrganizationUri.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.DynamicsPassord != textBoxDynamicsPassord.Text)
                        {
                            _CustomApplicationContext.DynamicsPassord = textBoxDynamicsPassord.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.DynamicsUserMail != textBoxDynamicsUserMail.Text)
                        {
                            _CustomApplicationContext.DynamicsUserMail = textBoxDynamicsUserMail.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmFormatFast != comboBoxDynFasttlf.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmFormatFast = comboBoxDynFasttlf.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmFormatMobil != comboBoxDynMobtlf.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmFormatMobil = comboBoxDynMobtlf.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmFormatLandskode != comboBoxDynLandskode.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmFormatLandskode = comboBoxDynLandskode.SelectedIndex;
                            restart = true;
                        }
                        // Maps the Kontaktkort combo position onto the radio-button codes: 0 stays
                        // 0, 1 stays 1, 2 becomes 3 and 3 becomes 5. Example: "Når samtalen
                        // besvares" at index 2 is stored as 3, the same code radioButton5u and
                        // radioButton5i produce. The check compares only against the incoming
                        // mode, but both modes are written together.
                        Int32 index = comboBoxDynamicsKontaktkort.SelectedIndex;
                        if (index == 2) index = 3; else if(index==3) index = 5;
                        if (_CustomApplicationContext.CrmAutoOppslagsmodusInn != index)
                        {
                            _CustomApplicationContext.CrmAutoOppslagsmodusInn = index;
                            _CustomApplicationContext.CrmAutoOppslagsmodusUt = index;
                            restart = true;
                        }
                        // History, format, case and duplicate-hit combos write SelectedIndex
                        // directly into context fields shared with other CRM branches, so the
                        // branch that runs alone decides their values.
                        if(_CustomApplicationContext.CrmHistorikkInn != comboBoxDynamicsHistorikkInn.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmHistorikkInn = comboBoxDynamicsHistorikkInn.SelectedIndex;
                            restart = true;
                        }
                        if(_CustomApplicationContext.CrmHistorikkUt != comboBoxDynamicsHistorikkUt.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmHistorikkUt = comboBoxDynamicsHistorikkUt.SelectedIndex;
                            restart = true;
                        }

                        // Timeforing and the case combo use the same three-item scheme ("Nei",
                        // "Manuelt", "Etter avsluttet samtale") as the case combo in the
                        // crmVersjon "8" branch, which writes the same crmSakAutomatisk field.
                        if (_CustomApplicationContext.CrmDynamicsTimeforing != comboBoxDynamicsTimeforing.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmDynamicsTimeforing = comboBoxDynamicsTimeforing.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmSakAutomatisk != comboBoxDynamicsSak.SelectedIndex)
                        {
                            _CustomApplicationContext.crmSakAutomatisk = comboBoxDynamicsSak.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmDynamicsLoggFirma != checkBoxDynamicsLoggFirma.Checked)
                        {
                            _CustomApplicationContext.CrmDynamicsLoggFirma = checkBoxDynamicsLoggFirma.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmHistorikkAapne != checkBoxDynamicsHistorikkAapne.Checked)
                        {
                            _CustomApplicationContext.CrmHistorikkAapne = checkBoxDynamicsHistorikkAapne.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                    }
                    //Lime
                    else if (_CustomApplicationContext.crmVersjon == "5")
                    {
                        if (_CustomApplicationContext.CrmLimeKey != textBoxLimeKey.Text)
                        {
                            _CustomApplicationContext.CrmLimeKey = textBoxLimeKey.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimeApi != textBoxLimeApi.Text)
                        {
                            _CustomApplicationContext.CrmLimeApi = textBoxLimeApi.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimeClient != textBoxLimeClient.Text)
                        {
                            _CustomApplicationContext.CrmLimeClient = textBoxLimeClient.Text;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimeEmail != textBoxLimeUsername.Text)
                        {
                            _CustomApplicationContext.CrmLimeEmail = textBoxLimeUsername.Text;
                            restart = true;
                        }
                        // Lime reuses CrmFormatFast, CrmFormatMobil and CrmFormatLandskode, the
                        // same fields the Dynamics branch writes from its own format combos.
                        if (_CustomApplicationContext.CrmFormatFast != comboBoxLimeFasttlf.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmFormatFast = comboBoxLimeFasttlf.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmFormatMobil != comboBoxLimeMobtlf.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmFormatMobil = comboBoxLimeMobtlf.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmFormatLandskode != comboBoxLimeLandskode.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmFormatLandskode = comboBoxLimeLandskode.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmHistorikkInn != comboBoxLimeHistorikkInn.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmHistorikkInn = comboBoxLimeHistorikkInn.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmHistorikkUt != comboBoxLimeHistorikkUt.SelectedIndex)
                        {
                            _CustomApplicationContext.CrmHistorikkUt = comboBoxLimeHistorikkUt.SelectedIndex;
                            restart = true;
                        }

                        // checkBox15 writes CrmSoNysamtale, the same context field that checkBox18
                        // and checkBox16 write in the SuperOffice branches.
                        if (_CustomApplicationContext.CrmSoNysamtale != checkBox15.Checked)
                        {
                            _CustomApplicationContext.CrmSoNysamtale = checkBox15.Checked;
                            restart = true;
                        }
                        // crmLimeId and crmLimeName are form fields; an empty value means nothing
                        // was determined and never overwrites a stored value. When LimeEpostEndret
                        // is set, sjekkLimeBrukernavn(false) runs before the assignment, so what
                        // gets stored is whatever crmLimeId holds after that call.
                        if (crmLimeId != "" && _CustomApplicationContext.CrmLimeId != crmLimeId)
                        {
                            if(LimeEpostEndret) sjekkLimeBrukernavn(false);
                            _CustomApplicationContext.CrmLimeId = crmLimeId;
                            restart = true;
                        }
                        // Saved separately from the id, so a non-empty name is stored even when
                        // the id is empty or unchanged.
                        if (crmLimeName != "" && _CustomApplicationContext.CrmLimeName != crmLimeName)
                        {
                            _CustomApplicationContext.CrmLimeName = crmLimeName;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimePersonMobil != checkBoxLimePersonMobil.Checked)
                        {
                            _CustomApplicationContext.CrmLimePersonMobil = checkBoxLimePersonMobil.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimePersonFast != checkBoxLimePersonFast.Checked)
                        {
                            _CustomApplicationContext.CrmLimePersonFast = checkBoxLimePersonFast.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimeFirmaMobil != checkBoxLimeFirmaMobil.Checked)
                        {
                            _CustomApplicationContext.CrmLimeFirmaMobil = checkBoxLimeFirmaMobil.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmLimeFirmaFast != checkBoxLimeFirmaFast.Checked)
                        {
                            _CustomApplicationContext.CrmLimeFirmaFast = checkBoxLimeFirmaFast.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxLimecrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxLimecrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                    }
                    //HubSpot
                    else if (_CustomApplicationContext.crmVersjon == "7")
                    {
                        // Same compare-and-copy as the other branches, with the operands in
                        // reverse order; CrmSamtalePerson takes the combo position (0 Person, 1
                        // Firma, 2 Person og firma).
                        if (comboBoxHSSamtalePerson.SelectedIndex != _CustomApplicationContext.CrmSamtalePerson)
                        {
                            _CustomApplicationContext.CrmSamtalePerson = comboBoxHSSamtalePerson.SelectedIndex;
                            restart = true;
                        }
                        if (comboBoxHShistorikkInn.SelectedIndex != _CustomApplicationContext.CrmHistorikkInn)
                        {
                            _CustomApplicationContext.CrmHistorikkInn = comboBoxHShistorikkInn.SelectedIndex;
                            restart = true;
                        }
                        if (comboBoxHShistorikkUt.SelectedIndex != _CustomApplicationContext.CrmHistorikkUt)
                        {
                            _CustomApplicationContext.CrmHistorikkUt = comboBoxHShistorikkUt.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxHScrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxHScrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                    }
                    //ZendeskService
                    else if (_CustomApplicationContext.crmVersjon == "8")
                    {
                        if (_CustomApplicationContext.ZendeskServiceUri != textBoxZendeskServiceUri.Text)
                        {
                            _CustomApplicationContext.ZendeskServiceUri = textBoxZendeskServiceUri.Text;
                            restart = true;
                        }
                        if (comboBoxZendeskServiceSamtalePerson.SelectedIndex != _CustomApplicationContext.CrmSamtalePerson)
                        {
                            _CustomApplicationContext.CrmSamtalePerson = comboBoxZendeskServiceSamtalePerson.SelectedIndex;
                            restart = true;
                        }
                        if (comboBoxZendeskServiceHistorikkInn.SelectedIndex != _CustomApplicationContext.CrmHistorikkInn)
                        {
                            _CustomApplicationContext.CrmHistorikkInn = comboBoxZendeskServiceHistorikkInn.SelectedIndex;
                            restart = true;
                        }
                        if (comboBoxZendeskServiceHistorikkUt.SelectedIndex != _CustomApplicationContext.CrmHistorikkUt)
                        {
                            _CustomApplicationContext.CrmHistorikkUt = comboBoxZendeskServiceHistorikkUt.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxZDcrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxZDcrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.CrmZdTicket != checkBoxZdTicket.Checked)
                        {
                            _CustomApplicationContext.CrmZdTicket = checkBoxZdTicket.Checked;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmSakAutomatisk != comboBoxZendeskSak.SelectedIndex)
                        {
                            _CustomApplicationContext.crmSakAutomatisk = comboBoxZendeskSak.SelectedIndex;
                            restart = true;
                        }
                    }
                    //Salesforce
                    else if (_CustomApplicationContext.crmVersjon == "10")
                    {
                        // As in the crmVersjon "8" branch, the stored URI is the text left after
                        // the prefix was removed.
                        if (_CustomApplicationContext.SalesforceUri != textBoxSalesforceUri.Text)
                        {
                            _CustomApplicationContext.SalesforceUri = textBoxSalesforceUri.Text;
                            restart = true;
                        }
                        if (comboBoxSalesforceSamtalePerson.SelectedIndex != _CustomApplicationContext.CrmSamtalePerson)
                        {
                            _CustomApplicationContext.CrmSamtalePerson = comboBoxSalesforceSamtalePerson.SelectedIndex;
                            restart = true;
                        }
                        if (comboBoxSalesforceHistorikkInn.SelectedIndex != _CustomApplicationContext.CrmHistorikkInn)
                        {
                            _CustomApplicationContext.CrmHistorikkInn = comboBoxSalesforceHistorikkInn.SelectedIndex;
                            restart = true;
                        }
                        if (comboBoxSalesforceHistorikkUt.SelectedIndex != _CustomApplicationContext.CrmHistorikkUt)
                        {
                            _CustomApplicationContext.CrmHistorikkUt = comboBoxSalesforceHistorikkUt.SelectedIndex;
                            restart = true;
                        }
                        if (_CustomApplicationContext.crmIgnorerLikePersonFirmaTreff != comboBoxSFcrmIgnorerLikePersonFirmaTreff.SelectedIndex)
                        {
                            _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff = comboBoxSFcrmIgnorerLikePersonFirmaTreff.SelectedIndex;
                            restart = true;
                        }
                    }
                    
                    // radioValue still holds the click-to-call code set before the CRM branches.
                    if (_CustomApplicationContext.clickToCallType != radioValue)
                    {
                        _CustomApplicationContext.clickToCallType = radioValue;
                        restart = true;
                    }
                    if (_CustomApplicationContext.clickToCallTastevalgAktivert != checkBox7.Checked)
                    {
                        _CustomApplicationContext.clickToCallTastevalgAktivert = checkBox7.Checked;
                        restart = true;
                    }
                    // comboBox1 and comboBox2 keep the default editable drop-down style, so their
                    // Text is saved, including anything typed that is not in the F1 to F12 or
                    // CTRL/ALT/SHIFT lists.
                    if (_CustomApplicationContext.clickToCallKey != comboBox1.Text)
                    {
                        _CustomApplicationContext.clickToCallKey = comboBox1.Text;
                        restart = true;
                    }
                    if (_CustomApplicationContext.clickToCallKeyModifier != comboBox2.Text)
                    {
                        _CustomApplicationContext.clickToCallKeyModifier = comboBox2.Text;
                        restart = true;
                    }
                    if (_CustomApplicationContext.clickToCallBekreft != checkBoxBekreftC2C.Checked)
                    {
                        _CustomApplicationContext.clickToCallBekreft = checkBoxBekreftC2C.Checked;
                        restart = true;
                    }
                    if (_CustomApplicationContext.mottaEksterneMeldinger != checkBox4.Checked)
                    {
                        _CustomApplicationContext.mottaEksterneMeldinger = checkBox4.Checked;
                        restart = true;
                    }
                    if (_CustomApplicationContext.busylightAktiver != checkBoxBusylightAktiver.Checked)
                    {
                        _CustomApplicationContext.busylightAktiver = checkBoxBusylightAktiver.Checked;
                        restart = true;
                    }
                    // trackBarBusylightVolum runs from 0 to 100, so the stored volume stays in
                    // that range.
                    if (_CustomApplicationContext.busylightVolum != trackBarBusylightVolum.Value)
                    {
                        _CustomApplicationContext.busylightVolum = trackBarBusylightVolum.Value;
                        restart = true;
                    }
                    if (_CustomApplicationContext.busylightBlinkRing != checkBoxBusylightBlinkRing.Checked)
                    {
                        _CustomApplicationContext.busylightBlinkRing = checkBoxBusylightBlinkRing.Checked;
                        restart = true;
                    }
                    if (_CustomApplicationContext.busylightPulsOpptatt != checkBoxBusylightPulsOpptatt.Checked)
                    {
                        _CustomApplicationContext.busylightPulsOpptatt = checkBoxBusylightPulsOpptatt.Checked;
                        restart = true;
                    }
                    // TeliaFullversjon takes the queue list from textBoxPTQueue and also saves the
                    // caller id. Any other case uses textBoxMbnQueue. Both paths write the same
                    // mbnNummerliste field.
                    if (_CustomApplicationContext.TeliaFullversjon)
                    {
                        if (_CustomApplicationContext.mbnNummerliste != textBoxPTQueue.Text)
                        {
                            _CustomApplicationContext.mbnNummerliste = textBoxPTQueue.Text;
                            // splitMbnNummerliste() is called after the raw text is assigned, so
                            // the split form is rebuilt from the new list.
                            _CustomApplicationContext.splitMbnNummerliste();
                            restart = true;
                        }
                            if (_CustomApplicationContext.PhoneroTeliaCallerId != textBoxCallerId.Text)
                            {
                                _CustomApplicationContext.PhoneroTeliaCallerId = textBoxCallerId.Text;
                                restart = true;
                            }
                    }
                    else
                    {
                        if (_CustomApplicationContext.mbnNummerliste != textBoxMbnQueue.Text)
                        {
                            _CustomApplicationContext.mbnNummerliste = textBoxMbnQueue.Text;
                            _CustomApplicationContext.splitMbnNummerliste();
                            restart = true;
                        }
                    }
                    if (_CustomApplicationContext.unifonQueueAll != checkBoxUnifonQueueAll.Checked)
                    {
                        _CustomApplicationContext.unifonQueueAll = checkBoxUnifonQueueAll.Checked;
                        restart = true;
                    }
                    // Converts the multi-line list to a ";"-separated string before comparing.
                    // Example: "A\r\nB" on Windows becomes "A;B". The conversion is done once for
                    // the comparison and once for the value stored.
                    if (_CustomApplicationContext.unifonQueuelist != textBoxUnifonQueuelist.Text.Replace(Environment.NewLine, ";"))
                    {
                        _CustomApplicationContext.unifonQueuelist = textBoxUnifonQueuelist.Text.Replace(Environment.NewLine, ";");
                        restart = true;
                    }
                    // When this condition holds, textBoxPstnMobilC2C is compared against
                    // pstnMobil8 after the mobilnr step above may already have changed it. If the
                    // two differ, this value overwrites it, so the C2C text box decides the number
                    // here.
                    if (_CustomApplicationContext.programversjon == "9" && _CustomApplicationContext.programverMobil != "0") //teamsC2C eller SoftfonC2C
                    {
                        if (_CustomApplicationContext.pstnMobil8 != textBoxPstnMobilC2C.Text)
                        {
                            _CustomApplicationContext.pstnMobil8 = textBoxPstnMobilC2C.Text;
                            _CustomApplicationContext.pstnMobil10 = "47" + textBoxPstnMobilC2C.Text;
                            restart = true;
                        }
                    }
                    // mobilId is a form field. When non-empty, it is written straight into the
                    // current user's registry under the program's key, without going through
                    // lagreInnstillinger and whether or not restart is set. OpenSubKey returns
                    // null for a missing key, and the resulting exception lands in the outer catch
                    // with the current status.
                    if (mobilId != "")
                    {
                        Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Valtator\\SmartCall for Lync", true);
                        rk.SetValue("mobilId", mobilId);
                        rk.Close();
                    }
                }
                // Runs only when the checks passed and at least one value differed; pressing OK
                // with nothing changed persists nothing.
                if (allOK && restart) _CustomApplicationContext.lagreInnstillinger(true,restartMedConfigupdate);
            }
            catch (Exception ex)
            {
                // Whatever stages completed have already been copied into the context, but
                // lagreInnstillinger has not run. Example: a failure inside the crmVersjon "4" or
                // "5" branch reports status 8, since neither branch sets its own marker.
                System.Windows.Forms.MessageBox.Show("Fikk ikke lagret alle innstillinger korrekt, sjekk etterpå om alle endringer er lagret. (Status="+status+")");
                CustomApplicationContext.logg("Exception ved lagring av innstillinger " + status + " " + ex);
            }
            // allOK is not cleared by the catch block, so after a save exception the dialog still
            // closes once the error message is dismissed; only a failed check keeps it open.
            if (allOK) this.Close();
        }
    }
}
