/*
 * Serialises the settings form into textBox7 as INI-like text: "[Section]" header lines followed
 * by "Key:value" lines. Check boxes are written as "1" or "0", and most combo boxes as their
 * SelectedIndex. Which keys appear depends on the context's programversjon, programverMobil,
 * NyTelenorMittMbn, TeliaFullversjon and crmVersjon, and on the fullstendig flag, which adds phone
 * numbers, user names, passwords and the admin code. button10_Click parses the same key names back
 * into the controls, and button9_Click writes textBox7's text to a file.
 */
using System;
using System.Windows.Forms;

namespace ZenneLin {

    /// <summary>
    /// Hjelper klassen FormInnstillinger, som lager og inneholder skjemaet med innstillinger
    /// </summary>
    public partial class FormInnstillinger : Form {

		#region metoder

		/// <summary>
		/// Rebuilds textBox7 from the current control values. Section headers contain no colon, so
		/// the reader, which splits each line at its first colon, skips them. A value that holds
		/// colons itself, such as a web URL, survives because only the first colon separates key
		/// from value. With fullstendig false the personal and credential keys are left out, so
		/// such a file restores everything except those fields.
		/// </summary>
		private void lagreInnstillinger( bool fullstendig ) {

            // Clearing first makes each call produce a complete text instead of appending to an
            // earlier one.
            textBox7.Text = "";
            textBox7.AppendText("[Mobil integrasjon]" + Environment.NewLine);
            // mobilIntegrasjon() reads the check box that matches programverMobil, or the stored
            // context value for other versions.
            textBox7.AppendText("mobilIntegrasjon:" + (mobilIntegrasjon() ? "1" : "0") + Environment.NewLine);
            textBox7.AppendText("bluetoothAktiv:" + (checkBoxAktiverBluetooth.Checked ? "1" : "0") + Environment.NewLine);
            if (fullstendig)
            {
                // Mobilnummer is written only for programversjon "9" with a programverMobil other
                // than "0". The reader copies it into all three mobile number boxes.
                if (_CustomApplicationContext.programversjon == "9" && _CustomApplicationContext.programverMobil != "0")
                    textBox7.AppendText("Mobilnummer:" + textBoxPstnMobilC2C.Text + Environment.NewLine);
            }

            // These two keys appear only while NyTelenorMittMbn is false.
            if (!_CustomApplicationContext.NyTelenorMittMbn)
            {
                textBox7.AppendText("TelenorMittMbnAutomatisk:" + (checkBoxMittMbnAutomatisk.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("oppslagsvinduSekunder:" + textBoxOppslagsvinduSekunderTelenor.Text + Environment.NewLine);
            }

            // The queue list comes from textBoxPTQueue when TeliaFullversjon is set and from
            // textBoxMbnQueue otherwise. The reader fills both boxes from this one key.
            var mbnQueueText = _CustomApplicationContext.TeliaFullversjon ? textBoxPTQueue.Text.Replace(",", ",") : textBoxMbnQueue.Text.Replace(",", ",");
            // One queue per line becomes a single output line: "10795-Hoved\r\n10796-Salg" is
            // written as "10795-Hoved;10796-Salg", and the reader turns ";" back into line breaks.
            mbnQueueText = mbnQueueText.Replace(Environment.NewLine, ";");
            textBox7.AppendText("MBNkønummer:" + mbnQueueText + Environment.NewLine);

            textBox7.AppendText("[SMS]" + Environment.NewLine);
            if (fullstendig)
            {
                textBox7.AppendText("brukernavnSMS:" + textBox5.Text + Environment.NewLine);
                // The password goes through Program.pwCrypt with pwkey and true. The reader calls
                // pwCrypt with the same key and false to fill the box again.
                textBox7.AppendText("passordSMS:" + Program.pwCrypt(textBox6.Text, _CustomApplicationContext.pwkey, true) + Environment.NewLine);
            }
            textBox7.AppendText("LagreSMS:" + (checkBox2.Checked ? "1" : "0") + Environment.NewLine);

            textBox7.AppendText("[Klikk for å ringe]" + Environment.NewLine);
            textBox7.AppendText("KlikkForRingeAktiv:" + (checkBox7.Checked ? "1" : "0") + Environment.NewLine);
            textBox7.AppendText("KlikkForRingeBekreft:" + (checkBoxBekreftC2C.Checked ? "1" : "0") + Environment.NewLine);
            // For the two key choices the combo box text is stored, not the index, and the reader
            // assigns it back through Text.
            textBox7.AppendText("KlikkForRingeTast1:" + comboBox2.Text + Environment.NewLine);
            textBox7.AppendText("KlikkForRingeTast2:" + comboBox1.Text + Environment.NewLine);
            // Starts at 0, and each checked button overwrites it, so with none of the three
            // checked the type is 0. The reader maps 3, 4 and 2 back to the same buttons and
            // leaves all three unchecked for 0.
            int c2cType = 0;
            if (radioButtonC2Cskype.Checked) c2cType = 3;
            if (radioButtonC2cTeams.Checked) c2cType = 4;
            if (radioButtonC2Cmobil.Checked) c2cType = 2;
            textBox7.AppendText("KlikkForRingeType:" + c2cType.ToString() + Environment.NewLine);

            textBox7.AppendText("[Busylight]" + Environment.NewLine);
            textBox7.AppendText("BusylightAktiver:" + (checkBoxBusylightAktiver.Checked ? "1" : "0") + Environment.NewLine);
            // The track bar value is written as a plain integer. On reading, a value the bar
            // rejects falls back to 0.
            textBox7.AppendText("BusylightVolum:" + trackBarBusylightVolum.Value.ToString() + Environment.NewLine);
            textBox7.AppendText("BusylightBlinkRing:" + (checkBoxBusylightBlinkRing.Checked ? "1" : "0") + Environment.NewLine);
            textBox7.AppendText("BusylightPulsOpptatt:" + (checkBoxBusylightPulsOpptatt.Checked ? "1" : "0") + Environment.NewLine);

            textBox7.AppendText("[CRM Integrasjon]" + Environment.NewLine);
            // Only the branch for the active crmVersjon is written, so settings on other CRM tabs
            // are not exported. A crmVersjon outside "1", "2", "3", "4", "5", "7", "8" and "10"
            // writes no CRM keys here, though the lookup modes further down are still written.
            if (_CustomApplicationContext.crmVersjon == "1")
            {
                // Under crmVersjon "1" the URL comes from textBox19. The reader puts a CrmWebUrl
                // value into textBox19, textBoxSoWebUrl and textBoxSoOpWebUrl alike.
                textBox7.AppendText("CrmWebUrl:" + textBox19.Text + Environment.NewLine);
                textBox7.AppendText("CrmFjernPluss47:" + (checkBoxCrmFjernPluss47.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmFjernPlussUtland:" + (checkBoxCrmFjernPlussUtland.Checked ? "1" : "0") + Environment.NewLine);

            }
            else if (_CustomApplicationContext.crmVersjon == "2")
            {
                // CrmSoService and CrmSoNySak depend on this box: sjekkServicemodulEnabled enables
                // checkBox25 and checkBox20 only while checkBox24 is checked. Their Checked state
                // is written either way.
                textBox7.AppendText("CrmSoMedServicemodul:" + (checkBox24.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoFirmakort:" + (checkBox17.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoHentFirma:" + (checkBox21.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoPersonkort:" + (checkBox23.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoService:" + (checkBox25.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoVisKontakt:" + (checkBox26.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoNySak:" + (checkBox20.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoNySamtale:" + (checkBox18.Checked ? "1" : "0") + Environment.NewLine);
                // Each lookup sits in its own try, so an exception drops only that one key and the
                // rest of the export still runs.
                try
                {
                    // Writes the comboBoxId entry at the selected position rather than the
                    // position itself. The reader searches comboBoxId for that value and selects
                    // the index where it finds it.
                    textBox7.AppendText("CrmSoNySamtaleUt:" + comboBoxId[comboBoxUt.SelectedIndex].ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }
                try
                {
                    textBox7.AppendText("CrmSoNySamtaleInn:" + comboBoxId[comboBoxInn.SelectedIndex].ToString() + Environment.NewLine);
                }
                catch(Exception)
                { }

                // SelectedIndex is written as it is, so an empty selection is stored as -1. The
                // reader assigns that back, which clears the selection.
                textBox7.AppendText("CrmWebUrlAktiv:" + comboBoxSoWebUrlAktiv.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmWebUrl:" + textBoxSoWebUrl.Text + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxSoocrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }
            }
            else if (_CustomApplicationContext.crmVersjon == "3")
            {
                // crmVersjon "3" writes its own URL, login and lookup keys. Its CrmSoNySamtale and
                // CrmSoHentFirma share names with the "2" branch, and the reader sets the check
                // boxes of both branches from either.
                textBox7.AppendText("CrmSoUrl1:" + textBox3.Text + Environment.NewLine);
                textBox7.AppendText("CrmSoSingleSignon:" + (checkBox22.Checked ? "1" : "0") + Environment.NewLine);
                if (fullstendig)
                {
                    textBox7.AppendText("CrmSoBrukernavn:" + textBox13.Text + Environment.NewLine);
                    textBox7.AppendText("CrmSoPassord:" + Program.pwCrypt(textBox14.Text, _CustomApplicationContext.pwkey, true) + Environment.NewLine);
                }
                // The two radio buttons are written as two separate flags, and the reader sets
                // each from its own key.
                textBox7.AppendText("CrmOppslagKundekortWin:" + (radioButton6.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmOppslagKundekortWeb:" + (radioButton5.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoUrl2:" + textBox15.Text + Environment.NewLine);
                textBox7.AppendText("CrmSoNySamtale:" + (checkBox16.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmSoHentFirma:" + (checkBox19.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmWebUrlAktiv:" + comboBoxSoOpWebUrlAktiv.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmWebUrl:" + textBoxSoOpWebUrl.Text + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxSolcrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }
            }
            else if (_CustomApplicationContext.crmVersjon == "4")
            {
                // Outside a full export the credentials are still written when the user name is
                // longer than 13 characters and has a hyphen at index 8 and at index 13, e.g.
                // "abcdefgh-ijkl-mnop". The length test comes first so that Substring(13, 1) stays
                // in range.
                if (fullstendig || (textBoxDynamicsBrukernavn.Text.Length > 13 && textBoxDynamicsBrukernavn.Text.Substring(8, 1) == "-" && textBoxDynamicsBrukernavn.Text.Substring(13, 1) == "-"))
                {
                    textBox7.AppendText("DynamicsBrukernavn:" + textBoxDynamicsBrukernavn.Text + Environment.NewLine);
                    textBox7.AppendText("DynamicsPassord:" + Program.pwCrypt(textBoxDynamicsPassord.Text, _CustomApplicationContext.pwkey, true) + Environment.NewLine);
                }
                textBox7.AppendText("DynamicsAppId:" + textBoxDynamicsAppId.Text + Environment.NewLine);
                textBox7.AppendText("DynamicsTenant:" + textBoxDynamicsTenant.Text + Environment.NewLine);
                textBox7.AppendText("DynamicsOrganizationUri:" + textBoxDynamicsOrganizationUri.Text + Environment.NewLine);
                textBox7.AppendText("DynamicsUserMail:" + textBoxDynamicsUserMail.Text + Environment.NewLine);
                
                // These keys share their names with other CRM branches (CrmHistorikkInn,
                // CrmHistorikkUt, CrmFormatFast and the like). On reading, one value sets the
                // matching combo box on every CRM tab that uses it.
                textBox7.AppendText("CrmHistorikkInn:" + comboBoxDynamicsHistorikkInn.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkUt:" + comboBoxDynamicsHistorikkUt.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmDynamicsTimeføring:" + comboBoxDynamicsTimeforing.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("crmSakAutomatisk:" + comboBoxDynamicsSak.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmDynamicsLoggFirma:" + (checkBoxDynamicsLoggFirma.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkAapne:" + (checkBoxDynamicsHistorikkAapne.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmFormatFast:" + comboBoxDynFasttlf.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmFormatMobil:" + comboBoxDynMobtlf.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmFormatLandskode:" + comboBoxDynLandskode.SelectedIndex.ToString() + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }
            }
            else if (_CustomApplicationContext.crmVersjon == "5")
            {
                // Key, API and client values are written in every export, unlike the user e-mail
                // below, which only a full export includes.
                textBox7.AppendText("CrmLimeKey:" + textBoxLimeKey.Text + Environment.NewLine);
                textBox7.AppendText("CrmLimeApi:" + textBoxLimeApi.Text + Environment.NewLine);
                textBox7.AppendText("CrmLimeClient:" + textBoxLimeClient.Text + Environment.NewLine);              
                textBox7.AppendText("CrmFormatFast:" + comboBoxLimeFasttlf.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmFormatMobil:" + comboBoxLimeMobtlf.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmFormatLandskode:" + comboBoxLimeLandskode.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkInn:" + comboBoxLimeHistorikkInn.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkUt:" + comboBoxLimeHistorikkUt.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmLimeNyttNotat:" + (checkBox15.Checked ? "1": "0") + Environment.NewLine);
                if (fullstendig)
                    textBox7.AppendText("crmLimeEmail:" + textBoxLimeUsername.Text + Environment.NewLine);

                textBox7.AppendText("CrmLimePersonMobil:" + (checkBoxLimePersonMobil.Checked? "1":"0") + Environment.NewLine);
                textBox7.AppendText("CrmLimePersonFast:" + (checkBoxLimePersonFast.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmLimeFirmaMobil:" + (checkBoxLimeFirmaMobil.Checked ? "1" : "0") + Environment.NewLine);
                textBox7.AppendText("CrmLimeFirmaFast:" + (checkBoxLimeFirmaFast.Checked ? "1" : "0") + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxLimecrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }
            }
            else if (_CustomApplicationContext.crmVersjon == "7")
            {
                // crmVersjon "7", "8" and "10" share CrmSamtalePerson and the history keys, and
                // the reader applies each value to the combo boxes of all three.
                textBox7.AppendText("CrmSamtalePerson:" + comboBoxHSSamtalePerson.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkInn:" + comboBoxHShistorikkInn.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkUt:" + comboBoxHShistorikkUt.SelectedIndex.ToString() + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxHScrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }

            }
            else if (_CustomApplicationContext.crmVersjon == "8")
            {
                textBox7.AppendText("ZendeskServiceUri:" + textBoxZendeskServiceUri.Text + Environment.NewLine);
                textBox7.AppendText("CrmSamtalePerson:" + comboBoxZendeskServiceSamtalePerson.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkInn:" + comboBoxZendeskServiceHistorikkInn.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkUt:" + comboBoxZendeskServiceHistorikkUt.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmSak:" + comboBoxZendeskSak.SelectedIndex.ToString() + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxZDcrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }
                textBox7.AppendText("CrmZdTicket:" + (checkBoxZdTicket.Checked ? "1" : "0") + Environment.NewLine);
            }
            else if (_CustomApplicationContext.crmVersjon == "10")
            {
                textBox7.AppendText("SalesforceUri:" + textBoxSalesforceUri.Text + Environment.NewLine);
                textBox7.AppendText("CrmSamtalePerson:" + comboBoxSalesforceSamtalePerson.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkInn:" + comboBoxSalesforceHistorikkInn.SelectedIndex.ToString() + Environment.NewLine);
                textBox7.AppendText("CrmHistorikkUt:" + comboBoxSalesforceHistorikkUt.SelectedIndex.ToString() + Environment.NewLine);
                try
                {
                    textBox7.AppendText("crmIgnorerLikePersonFirmaTreff:" + comboBoxSFcrmIgnorerLikePersonFirmaTreff.SelectedIndex.ToString() + Environment.NewLine);
                }
                catch (Exception)
                { }

            }

            // The lookup modes are stored as 0, 1, 3 or 5. The last checked of the three buttons
            // wins, and 0 means none is checked; e.g. radioButton5u checked gives
            // CrmAutoOppslagsmodusUt:3.
            int i = 0;
            if (radioButton3u.Checked) i = 1;
            if (radioButton5u.Checked) i = 3;
            if (radioButton7u.Checked) i = 5;
            textBox7.AppendText("CrmAutoOppslagsmodusUt:" + i.ToString() + Environment.NewLine);
            // Reset before the incoming group so the outgoing value does not carry over.
            i = 0;
            if (radioButton3i.Checked) i = 1;
            if (radioButton5i.Checked) i = 3;
            if (radioButton7i.Checked) i = 5;
            textBox7.AppendText("CrmAutoOppslagsmodusInn:" + i.ToString() + Environment.NewLine);

            textBox7.AppendText("[Meldinger]" + Environment.NewLine);
            textBox7.AppendText("mottaEksterneMeldinger:" + (checkBox4.Checked ? "1" : "0") + Environment.NewLine);
            // adminKode is stored as typed, without pwCrypt, and only in a full export.
            if (fullstendig) textBox7.AppendText("adminKode:" + textBox11.Text + Environment.NewLine);
            textBox7.AppendText("[Annet]" + Environment.NewLine);
            // These two flags come from the application context, not from controls on the form,
            // and button10_Click has no case that sets them back.
            textBox7.AppendText("ikkeVisHjelpVindu:" + (_CustomApplicationContext.ikkeVisHjelpVindu ? "1" : "0") + Environment.NewLine);
            textBox7.AppendText("ikkeVisTelProtokollInfoVindu:" + (_CustomApplicationContext.ikkeVisTelProkollInfoVindu ? "1" : "0") + Environment.NewLine);
        }
        #endregion
    }
}
