/*
 * Handles the settings form's events. Settings move through textBox7: button10_Click reads an .ini
 * file into it and parses each "Key:value" line into the matching controls, while button9_Click
 * writes its text out and copies the exe config beside it. Other handlers check input (queue list
 * format, mobile number digits), send a test SMS, fetch mobile users over a SOAP API with a
 * retried login, keep a SuperOffice session alive on a timer, open help pages and look up a CRM
 * user by e-mail. The fields reqCS, resCS, openAPI, mobilnr, crmLimeId, crmLimeName and
 * LimeEpostEndret are shared between these handlers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using SmartCall;

namespace ZenneLin
{
    public partial class FormInnstillinger : Form
    {
        public static bool IsValidURI(string uri)
        {
            uri = "https://" + uri;
            if (!Uri.IsWellFormedUriString(uri, UriKind.Absolute))
                return false;
            Uri tmp;
            if (!Uri.TryCreate(uri, UriKind.Absolute, out tmp))
                return false;
            return tmp.Scheme == Uri.UriSchemeHttp || tmp.Scheme == Uri.UriSchemeHttps;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sends a test SMS and shows the result in textBox12, and does nothing unless
        /// MBNFullversjon is set. The reply is matched in the order below, so a reply containing
        /// several of the markers gets the message of the first match.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (_CustomApplicationContext.MBNFullversjon)
            {
                textBox12.Visible = true;


                // The typed user name from textBox5 is passed as both the first and the third
                // argument, and the typed password from textBox6 is passed as it is.
                string resp = _CustomApplicationContext.SmsSendTelenor(textBox5.Text, textBox6.Text, textBox5.Text, "Testmelding fra SmartCall");
                CustomApplicationContext.logg(resp);
                // Success is recognised only by the exact text RESPONSE processed="OK" in the
                // reply, and the full reply has been logged before any matching.
                if (resp.Contains("RESPONSE processed=\"OK\""))
                {
                    CustomApplicationContext.logg("OK respons, processed");
                    textBox12.Text = "SMS sendt korrekt";
                }
                else if (resp.Contains("Invalid password or login number"))
                {
                    CustomApplicationContext.logg("OK respons, failed");
                    textBox12.Text = "Feil brukernavn eller passord";
                }
                else if (resp.Contains("RESPONSE processed=\"FAILED\""))
                {
                    CustomApplicationContext.logg("OK respons, failed");
                    textBox12.Text = resp + Environment.NewLine + "Sending feilet";
                }
                else
                {
                    // An unrecognised reply is shown in full with a note appended, so the user
                    // sees the raw text.
                    textBox12.Text = resp;
                    CustomApplicationContext.logg("Ukjent respons");
                    //sms ikke mottatt ok
                    textBox12.Text = resp + Environment.NewLine + "Sending feilet, ukjent respons";
                }
            }
        }

        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves textBox7's current text as an .ini file and copies ZenneLin.exe.config from the
        /// start-up folder into the same folder, overwriting any copy there. textBox7 is written as
        /// it stands, so the file holds whatever was last built or loaded into it.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            try
            {
                // This dialog comes from Microsoft.Win32, whose ShowDialog returns bool?.
                // Comparing with true treats both false and null as a cancel.
                Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog1.Filter = "Ini filer|*.ini";
                saveFileDialog1.Title = "Lagre SmartCall innstillinger";
                saveFileDialog1.FileName = "SmartCall innstillinger.ini";
                // The dialog opens in the user's Documents folder with a default file name.
                saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (saveFileDialog1.ShowDialog() != true)
                    return;

                // If the file name is not an empty string open it for saving.
                if (saveFileDialog1.FileName != "")
                {
                    TextWriter objWriter = new StreamWriter(saveFileDialog1.FileName);
                    objWriter.WriteLine(textBox7.Text);
                    objWriter.Close();
                }
                //exe config til samme filplassering
                File.Copy(Application.StartupPath + "\\ZenneLin.exe.config", Path.GetDirectoryName(saveFileDialog1.FileName) + "\\ZenneLin.exe.config", true);


            }
            catch (Exception ex)
            {
                // Any failure in writing or copying is only logged, without a message to the user.
                CustomApplicationContext.logg("Feil i lagring av config fil: " + ex.Message);
            }

        }

        /// <summary>
        /// Loads an .ini file into textBox7 and applies it line by line. Each line is split at its
        /// first colon and the key is upper-cased, so "MBNkønummer:10795-Hoved" matches case
        /// "MBNKØNUMMER" with value "10795-Hoved". Lines with no colon, or with one at index 0,
        /// such as section headers, are skipped, and unknown keys fall to default and are ignored.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Ini filer|*.ini";
                openFileDialog1.Title = "Les SmartCall innstillinger";
                openFileDialog1.FileName = "SmartCall innstillinger.ini";
                openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    using (StreamReader reader = new StreamReader(openFileDialog1.FileName))
                    {
                        // The whole file is first shown in textBox7, so a later save writes the
                        // loaded text back unless textBox7 is rebuilt in between.
                        textBox7.Text = reader.ReadToEnd();
                        for (var i = 0; i < textBox7.Lines.Count(); i++)
                        {
                            string data = textBox7.Lines[i];
                            int idx = data.IndexOf(":");
                            if (idx > 0)
                            {
                                string param = data.Substring(0, idx).ToUpper(); //setting tag
                                string value = data.Substring(idx + 1, data.Length - idx - 1); // setting value
                                // An exception from any case, such as a SelectedIndex outside a
                                // combo box's range, leaves the loop and lands in the outer catch.
                                // The lines after it are then not applied, and the user sees a
                                // message.
                                switch (param)
                                {
                                    case "MOBILINTEGRASJON":
                                        // The mobile check boxes are restored only for
                                        // programversjon "0", "1" or "2", using the box that
                                        // matches programverMobil. Versions "2" and "3" share one
                                        // box, as in mobilIntegrasjon().
                                        if (_CustomApplicationContext.programversjon == "0" || _CustomApplicationContext.programversjon == "1" || _CustomApplicationContext.programversjon == "2")
                                            switch (_CustomApplicationContext.programverMobil)
                                            {
                                                case "1":
                                                    checkBoxIntegrasjonMbn.Checked = value == "1";
                                                    break;
                                                case "2":
                                                    checkBoxIntegrasjonTelia.Checked = value == "1";
                                                    break;
                                                case "3":
                                                    checkBoxIntegrasjonTelia.Checked = value == "1";
                                                    break;
                                                case "4":
                                                    checkBoxIntegrasjonUnifon.Checked = value == "1";
                                                    break;
                                                case "5":
                                                    checkBoxIntegrasjonTalkmore.Checked = value == "1";
                                                    break;
                                            }
                                        break;
                                    case "MOBILNUMMER":
                                        // One stored number fills all three mobile number boxes.
                                        // The TextChanged handlers of the PT and BT boxes strip
                                        // non-digits and cut the number to eight digits.
                                        textBoxPstnMobilBT.Text = value;
                                        textBoxPstnMobilC2C.Text = value;
                                        textBoxPstnMobilPT.Text = value;
                                        break;
                                    // FASTNUMMER is recognised but ignored.
                                    case "FASTNUMMER":
                                        break;
                                    case "TELENORMITTMBNAUTOMATISK":
                                        checkBoxMittMbnAutomatisk.Checked = value == "1";
                                        break;
                                    case "UNIFONKØLISTE":
                                        // Stored lists use ";" between entries and are shown one
                                        // entry per line.
                                        textBoxUnifonQueuelist.Text = value.Replace(";", "\r\n");
                                        break;
                                    case "UNIFONKØALLE":
                                        checkBoxUnifonQueueAll.Checked = value == "1";
                                        break;
                                    case "OPPSLAGSVINDUSEKUNDER":
                                        textBoxOppslagsvinduSekunderTelenor.Text = value;
                                        break;
                                    case "MBNKØNUMMER":
                                        // Both queue boxes get the same list, whichever of them
                                        // the export took it from.
                                        textBoxPTQueue.Text = value.Replace(";", "\r\n");
                                        textBoxMbnQueue.Text = value.Replace(";", "\r\n");
                                        break;
                                    case "BRUKERNAVNSMS":
                                        textBox5.Text = value;
                                        break;
                                    case "PASSORDSMS":
                                        // Called with the same pwkey and false, the counterpart of
                                        // the true used when the value was written.
                                        textBox6.Text = Program.pwCrypt(value, _CustomApplicationContext.pwkey, false);
                                        break;
                                    case "LAGRESMS":
                                        checkBox2.Checked = value == "1";
                                        break;
                                    case "KLIKKFORRINGEAKTIV":
                                        checkBox7.Checked = value == "1";
                                        break;
                                    case "KLIKKFORRINGEBEKREFT":
                                        checkBoxBekreftC2C.Checked = value == "1";
                                        break;
                                    case "KLIKKFORRINGETAST1":
                                        comboBox2.Text = value;
                                        break;
                                    case "KLIKKFORRINGETAST2":
                                        comboBox1.Text = value;
                                        break;
                                    case "KLIKKFORRINGETYPE":
                                        radioButtonC2Cskype.Checked = (value == "3");
                                        radioButtonC2cTeams.Checked = (value == "4");
                                        radioButtonC2Cmobil.Checked = (value == "2");
                                        break;
                                    case "BUSYLIGHTAKTIVER":
                                        checkBoxBusylightAktiver.Checked = (value == "1");
                                        break;
                                    case "BUSYLIGHTVOLUM":
                                        // A non-numeric value makes Convert.ToInt32 throw, and a
                                        // number outside the track bar's Minimum to Maximum range
                                        // makes the Value setter throw. Both end at 0 here instead
                                        // of in the outer catch.
                                        try
                                        {
                                            trackBarBusylightVolum.Value = Convert.ToInt32(value);
                                        }
                                        catch (Exception)
                                        {
                                            trackBarBusylightVolum.Value = 0;
                                        }
                                        break;
                                    case "BUSYLIGHTBLINKRING":
                                        checkBoxBusylightBlinkRing.Checked = (value == "1");
                                        break;
                                    case "BUSYLIGHTPULSOPPTATT":
                                        checkBoxBusylightPulsOpptatt.Checked = (value == "1");
                                        break;
                                    // One URL fills the URL boxes of crmVersjon "1", "2" and "3".
                                    case "CRMWEBURL":
                                        textBox19.Text = value;
                                        textBoxSoWebUrl.Text = value;
                                        textBoxSoOpWebUrl.Text = value;
                                        break;
                                    case "CRMWEBURLAKTIV":
                                        // TryParse keeps a non-numeric value from changing the
                                        // selection, but a number that parses and is out of range
                                        // still throws from the SelectedIndex setter.
                                        short j = -1;
                                        if (short.TryParse(value, out j))
                                        {
                                            comboBoxSoWebUrlAktiv.SelectedIndex = j;
                                            comboBoxSoOpWebUrlAktiv.SelectedIndex = j;
                                        }
                                        break;
                                    case "CRMSOURL1":
                                        textBox3.Text = value;
                                        break;
                                    case "CRMSOURL2":
                                        textBox15.Text = value;
                                        break;
                                    case "CRMSOSINGLESIGNON":
                                        checkBox22.Checked = value == "1";
                                        break;
                                    case "CRMSOBRUKERNAVN":
                                        textBox13.Text = value;
                                        break;
                                    case "CRMSOPASSORD":
                                        textBox14.Text = Program.pwCrypt(value, _CustomApplicationContext.pwkey, false);
                                        break;
                                    case "CRMSOFIRMAKORT":
                                        checkBox17.Checked = value == "1";
                                        break;
                                    case "CRMSOPERSONKORT":
                                        checkBox23.Checked = value == "1";
                                        break;
                                    case "CRMSOMEDSERVICEMODUL":
                                        checkBox24.Checked = value == "1";
                                        break;
                                    case "CRMSOSERVICE":
                                        checkBox25.Checked = value == "1";
                                        break;
                                    case "CRMSOWEBURLAKTIV":
                                        short k = -1;
                                        if (short.TryParse(value, out k))
                                        {
                                            comboBoxSoWebUrlAktiv.SelectedIndex = k;
                                            comboBoxSoOpWebUrlAktiv.SelectedIndex = k;
                                        }
                                        break;
                                    case "CRMSOWEBURL":
                                        textBoxSoWebUrl.Text = value;
                                        break;

                                    case "CRMSONYSAK":
                                        checkBox20.Checked = value == "1";
                                        break;

                                    case "CRMSONYSAMTALE":
                                        checkBox16.Checked = value == "1";
                                        checkBox18.Checked = value == "1";
                                        break;
                                    case "CRMSOVISKONTAKT":
                                        checkBox26.Checked = value == "1";
                                        break;
                                    case "CRMSONYSAMTALEUT":
                                        // The stored value is a comboBoxId entry, not a position.
                                        // The loop looks for it and selects the position where it
                                        // is found; if several entries match the last one wins,
                                        // and if none matches the selection stays as it was. E.g.
                                        // with comboBoxId holding 4, 9, 12 and the value "9",
                                        // comboBoxUt gets index 1.
                                        int s = -1;
                                        if (int.TryParse(value, out s))
                                            for (int i1 = 0; i1 < comboBoxId.Count; i1++)
                                            {
                                                if (comboBoxId[i1] == s) comboBoxUt.SelectedIndex = i1;
                                            }
                                        break;
                                    case "CRMSONYSAMTALEINN":
                                        int l = -1;
                                        if (int.TryParse(value, out l))
                                            for (int i1 = 0; i1 < comboBoxId.Count; i1++)
                                            {
                                                if (comboBoxId[i1] == l) comboBoxInn.SelectedIndex = i1;
                                            }
                                        break;
                                    case "CRMSOHENTFIRMA":
                                        checkBox19.Checked = value == "1";
                                        checkBox21.Checked = value == "1";
                                        break;
                                    case "CRMOPPSLAGKUNDEKORTWIN":
                                        radioButton6.Checked = value == "1";
                                        break;
                                    case "CRMOPPSLAGKUNDEKORTWEB":
                                        radioButton5.Checked = value == "1";
                                        break;
                                    case "CRMFJERNPLUSS47":
                                        checkBoxCrmFjernPluss47.Checked = value == "1";
                                        break;
                                    case "CRMFJERNPLUSSUTLAND":
                                        checkBoxCrmFjernPlussUtland.Checked = value == "1";
                                        break;

                                    case "DYNAMICSBRUKERNAVN":
                                        textBoxDynamicsBrukernavn.Text = value;
                                        break;
                                    case "DYNAMICSPASSORD":
                                        textBoxDynamicsPassord.Text = Program.pwCrypt(value, _CustomApplicationContext.pwkey, false);
                                        break;
                                    case "DYNAMICSUSERMAIL":
                                        textBoxDynamicsUserMail.Text = value;
                                        break;
                                    case "DYNAMICSAPPID":
                                        textBoxDynamicsAppId.Text = value;
                                        break;
                                    case "DYNAMICSTENANT":
                                        textBoxDynamicsTenant.Text = value;
                                        break;
                                    case "DYNAMICSORGANIZATIONURI":
                                        textBoxDynamicsOrganizationUri.Text = value;
                                        break;
                                    case "ZENDESKSERVICEURI":
                                        textBoxZendeskServiceUri.Text = value;
                                        break;
                                    case "CRMZDTICKET":
                                        checkBoxZdTicket.Checked = value == "1";
                                        break;
                                    case "SALESFORCEURI":
                                        textBoxSalesforceUri.Text = value;
                                        break;
                                    // Each of these index keys belongs to a single combo box, and
                                    // a parsed number out of its range throws and stops the file
                                    // read.
                                    case "CRMDYNAMICSTIMEFØRING":
                                        int k1 = -1;
                                        if (int.TryParse(value, out k1))
                                            comboBoxDynamicsTimeforing.SelectedIndex = k1;
                                        break;
                                    case "CRMSAKAUTOMATISK":
                                        int l1 = -1;
                                        if (int.TryParse(value, out l1))
                                            comboBoxDynamicsSak.SelectedIndex = l1;
                                        break;
                                    case "CRMSAK":
                                        int m1 = -1;
                                        if (int.TryParse(value, out m1))
                                            comboBoxZendeskSak.SelectedIndex = m1;
                                        break;

                                    case "CRMDYNAMICSLOGGFIRMA":
                                        checkBoxDynamicsLoggFirma.Checked = value == "1";
                                        break;
                                    case "CRMHISTORIKKAAPNE":
                                        checkBoxDynamicsHistorikkAapne.Checked = value == "1";
                                        break;
                                    case "CRMFORMATFAST":
                                        int n1 = -1;
                                        if (int.TryParse(value, out n1))
                                        {
                                            // The number-format keys are shared by the "4" and "5"
                                            // CRM branches, so the boxes on both tabs get the
                                            // value.
                                            comboBoxDynFasttlf.SelectedIndex = n1;
                                            comboBoxLimeFasttlf.SelectedIndex = n1;
                                        }
                                        break;
                                    case "CRMFORMATMOBIL":
                                        int o = -1;
                                        if (int.TryParse(value, out o))
                                        {
                                            comboBoxDynMobtlf.SelectedIndex = o;
                                            comboBoxLimeMobtlf.SelectedIndex = o;
                                        }
                                        break;
                                    case "CRMFORMATLANDSKODE":
                                        int p = -1;
                                        if (int.TryParse(value, out p))
                                        {
                                            comboBoxDynLandskode.SelectedIndex = p;
                                            comboBoxLimeLandskode.SelectedIndex = p;
                                        }
                                        break;
                                    // The older per-CRM key names and the shared CrmHistorikkInn
                                    // all land here, and one value sets the incoming-history box
                                    // on every CRM tab.
                                    case "CRMLIMEHISTORIKKINN":
                                    case "CRMDYNAMICSHISTORIKKINN":
                                    case "HSHISTORIKKINN":
                                    case "CRMHISTORIKKINN": //felles for alle
                                        int q = -1;
                                        if (int.TryParse(value, out q))
                                        {
                                            comboBoxLimeHistorikkInn.SelectedIndex = q;
                                            comboBoxDynamicsHistorikkInn.SelectedIndex = q;
                                            comboBoxHShistorikkInn.SelectedIndex = q;
                                            comboBoxZendeskServiceHistorikkInn.SelectedIndex = q;
                                            comboBoxSalesforceHistorikkInn.SelectedIndex = q;
                                        }
                                        break;
                                    case "CRMLIMEHISTORIKKUT":
                                    case "CRMDYNAMICSHISTORIKKUT":
                                    case "HSHISTORIKKUT":
                                    case "CRMHISTORIKKUT": //felles for alle
                                        int r = -1;
                                        if (int.TryParse(value, out r))
                                        {
                                            comboBoxLimeHistorikkUt.SelectedIndex = r;
                                            comboBoxDynamicsHistorikkUt.SelectedIndex = r;
                                            comboBoxHShistorikkUt.SelectedIndex = r;
                                            comboBoxZendeskServiceHistorikkUt.SelectedIndex = r;
                                            comboBoxSalesforceHistorikkUt.SelectedIndex = r;
                                        }
                                        break;
                                    // One value sets the same option on all seven CRM tabs.
                                    case "CRMIGNORERLIKEPERSONFIRMATREFF":
                                        int t = -1;
                                        if (int.TryParse(value, out t))
                                        {
                                            comboBoxSolcrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;
                                            comboBoxSoocrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;
                                            comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;
                                            comboBoxLimecrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;
                                            comboBoxHScrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;
                                            comboBoxZDcrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;
                                            comboBoxSFcrmIgnorerLikePersonFirmaTreff.SelectedIndex = t;

                                        }
                                        break;

                                    // Stored values 3 and 5 map to positions 2 and 3, and any
                                    // other number, such as 0 or 1, is used as the position
                                    // directly. E.g. "5" selects index 3.
                                    case "DYNAMICSKONTAKTKORT":
                                        int u = -1;
                                        if (int.TryParse(value, out u))
                                        {
                                            if (u==3)
                                                comboBoxDynamicsKontaktkort.SelectedIndex = 2;
                                            else if (u==5)
                                                comboBoxDynamicsKontaktkort.SelectedIndex = 3;
                                            else
                                                comboBoxDynamicsKontaktkort.SelectedIndex = u;
                                        }
                                        break;
                                    case "CRMLIMEKEY":
                                        textBoxLimeKey.Text = value;
                                        break;
                                    case "CRMLIMEAPI":
                                        textBoxLimeApi.Text = value;
                                        break;
                                    case "CRMLIMECLIENT":
                                        textBoxLimeClient.Text = value;
                                        break;
                                    case "CRMLIMENYTTNOTAT":
                                        checkBox15.Checked = value == "1";
                                        break;
                                    case "CRMLIMEEMAIL":
                                        textBoxLimeUsername.Text = value;
                                        break;
                                    case "CRMLIMEPERSONMOBIL":
                                        checkBoxLimePersonMobil.Checked = value == "1";
                                        break;
                                    case "CRMLIMEPERSONFAST":
                                        checkBoxLimePersonFast.Checked = value == "1";
                                        break;
                                    case "CRMLIMEFIRMAMOBIL":
                                        checkBoxLimeFirmaMobil.Checked = value == "1";
                                        break;
                                    case "CRMLIMEFIRMAFAST":
                                        checkBoxLimeFirmaFast.Checked = value == "1";
                                        break;
                                    case "CRMSAMTALEPERSON":
                                        int w=-1;
                                        if (int.TryParse(value, out w))
                                        {
                                            // CrmSamtalePerson is written by the "7", "8" and "10"
                                            // branches and applied here to the boxes of all three.
                                            comboBoxHSSamtalePerson.SelectedIndex = w;
                                            comboBoxZendeskServiceSamtalePerson.SelectedIndex = w;
                                            comboBoxSalesforceSamtalePerson.SelectedIndex = w;
                                        }
                                        break;
                                    // Each button is checked only when the value equals its
                                    // number, so "3" checks radioButton5u and unchecks the other
                                    // two. "0" unchecks all three, which the export writes back as
                                    // 0.
                                    case "CRMAUTOOPPSLAGSMODUSUT":
                                        radioButton3u.Checked = value == "1";
                                        radioButton5u.Checked = value == "3";
                                        radioButton7u.Checked = value == "5";
                                        break;
                                    case "CRMAUTOOPPSLAGSMODUSINN":
                                        radioButton3i.Checked = value == "1";
                                        radioButton5i.Checked = value == "3";
                                        radioButton7i.Checked = value == "5";
                                        break;
                                    case "MOTTAEKSTERNEMELDINGER":
                                        checkBox4.Checked = value == "1";
                                        break;
                                    // default sits among the cases, but its position has no effect
                                    // on which case a key matches.
                                    default:
                                        break;
                                    case "ADMINKODE":
                                        textBox11.Text = value;
                                        break;
                                }
                            }
                        }
                    }

                }
                // Runs after the dialog whether or not a file was read, and sets checkBox25 and
                // checkBox20 enabled according to checkBox24 once more.
                sjekkServicemodulEnabled();
            }
            catch (Exception ex)
            {
                // Unlike a save failure, a read failure is also shown to the user, since settings
                // after the failing line were not applied.
                CustomApplicationContext.logg("Feil i lesing av config fil: " + ex.Message);
                MessageBox.Show("Feil i lesing av innstillingsfilen, ikke alle innstillingene ble lest: " + ex.Message);
            }

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows which modifier key is held. ModifierKeys must equal that single key exactly, so
        /// Shift together with Ctrl shows "no".
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift)
                MessageBox.Show("shift");
            else if (Control.ModifierKeys == Keys.Control)
                MessageBox.Show("control");
            else
                MessageBox.Show("no");

        }
        /// <summary>
        /// Checks textBoxMbnQueue when it loses focus. Each non-empty line must be a prefix, a
        /// hyphen and a name, with at least four characters before the first hyphen and at least
        /// two after it. The split pieces are used only for these length checks and then discarded.
        /// </summary>
        private void textBox8_Leave(object sender, EventArgs e)
        {
            bool mbnNrListeFeil = false;
            try
            {
                // "\r\n" and a lone "\n" both end a line. At a carriage return only "\r\n" can
                // match, so no stray "\r" is left in a piece.
                var str = textBoxMbnQueue.Text.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.None);
                var str2 = new string[str.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i].Length > 0)
                    {
                        // E.g. "10795-Hovednummerkø" gives prefix "10795" and name "Hovednummerkø"
                        // and passes, while "109-Kø" fails on its three-character prefix. "-Kø"
                        // has its hyphen at index 0, so both parts become empty and the line
                        // fails.
                        int idx = str[i].IndexOf("-");
                        if (idx > 0)
                        {
                            str2[i] = str[i].Substring(idx + 1, str[i].Length - idx - 1);
                            str[i] = str[i].Substring(0, idx);
                        }
                        else
                        {
                            str2[i] = "";
                            str[i] = "";
                        }
                        if (str[i].Length < 4 || str2[i].Length < 2)
                            mbnNrListeFeil = true;    //en av delene er for kort
                    }

                }
            }
            catch (Exception ex)
            {
                CustomApplicationContext.logg("Exception Message (splitMbnNummerliste): " + ex.Message);
                mbnNrListeFeil = true;
            }
            if (mbnNrListeFeil)
                MessageBox.Show("Ugyldig format på kønummer og prefix. Angis på formen prefiks bindestrek kønavn, feks 10795-Hovednummerkø og en linje per kø.");
        }

        /// <summary>
        /// Refills the parallel lists mobilBrukereNavn and mobilBrukereNummer from the monitoring
        /// response. Without both a stored user id and a password nothing is fetched and the lists
        /// keep their content, yet the result is still true. False means an exception was caught,
        /// including one from endSession.
        /// </summary>
        private bool hentTeliaBrukere()
        {
            bool ok = true;
            try
            {
                CustomApplicationContext.logg("hentTeliaBrukere()");

                if (_CustomApplicationContext.TeliaUserid != "" && _CustomApplicationContext.TeliaPassword != "")
                {
                    CustomApplicationContext.logg("Telia API start init");

                    // On success the login leaves the session response in resCS and the client in
                    // openAPI, and the steps below use both.
                    if (TeliaAPIloginInnstillinger())
                    {
                        try
                        {
                            //init monitorering
                            var msgIM = new initiateMonitoringRequest();
                            msgIM.sessionID = resCS.sessionID;
                            msgIM.returnSnapshot = true;

                            var evsub = new EventSubscription();
                            evsub.customerID = _CustomApplicationContext.TeliaCustomerId;
                            evsub.customerIDSpecified = true;

                            var eventTypeArray = new EventType[3];
                            eventTypeArray[0] = EventType.Presence;
                            eventTypeArray[1] = EventType.Services;
                            eventTypeArray[2] = EventType.CallerIdentification;
                            evsub.events = eventTypeArray;

                            var subscriptionArray = new EventSubscription[1];
                            subscriptionArray[0] = evsub;

                            msgIM.eventSubscriptions = subscriptionArray;

                            initiateMonitoringResponse resIM = openAPI.initiateMonitoring(msgIM);

                            // Both lists are cleared together just before filling, so index i in
                            // one matches index i in the other.
                            mobilBrukereNummer.Clear();
                            mobilBrukereNavn.Clear();

                            // Each element of resIM.Any is searched for its first "name" and
                            // "msisdn" descendants. A number without a name is added as "Uten
                            // navn", a name without a number is only logged, and an element with
                            // neither is skipped.
                            if (resIM.Any.Length > 0)
                            {
                                for (int i = 0; i < resIM.Any.Length; i++)
                                {
                                    var elemXML = (XmlElement)resIM.Any[i].GetElementsByTagName("name")[0];
                                    var mobXML = (XmlElement)resIM.Any[i].GetElementsByTagName("msisdn")[0];
                                    if (elemXML != null && mobXML != null)
                                    {
                                        mobilBrukereNavn.Add(elemXML.InnerText);
                                        mobilBrukereNummer.Add(mobXML.InnerText);
                                        CustomApplicationContext.logg("Linje " + i.ToString() + " " + mobXML.InnerText + " " + elemXML.InnerText);
                                    }
                                    else if (elemXML != null)
                                    {
                                        CustomApplicationContext.logg("Linje >>" + i.ToString() + " " + elemXML.InnerText);
                                    }
                                    else if (mobXML != null)
                                    {
                                        mobilBrukereNavn.Add("Uten navn");
                                        mobilBrukereNummer.Add(mobXML.InnerText);
                                        CustomApplicationContext.logg("Linje " + i.ToString() + " " + mobXML.InnerText);
                                    }
                                }
                            }

                            CustomApplicationContext.logg("hentTeliaBrukere() Telia API Ok");
                        }
                        finally
                        {
                            // The finally ends the session opened by the login even when reading
                            // the response throws.
                            var msgES = new endSessionRequest();
                            msgES.sessionID = resCS.sessionID;
                            openAPI.endSession(msgES);
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                CustomApplicationContext.logg("Exception Message (Feil i hentTeliaBrukere(): " + ex.Message);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Tries to open a session up to four times and stops at the first success. Every attempt
        /// builds a new request and a new client, sets the client's apiuserid to "userid:password"
        /// and stores the createSession response in resCS. Any exception counts as a failed
        /// attempt, and after four failures the method returns false.
        /// </summary>
        private bool TeliaAPIloginInnstillinger()
        {
            bool loggetPa = false;
            CustomApplicationContext.logg("==========    hentTeliaBrukere() TeliaAPIlogin     ==========\n");


            int tryCounter = 0;

            // The condition is checked before each attempt, so there are at most four
            // createSession calls.
            while (tryCounter < 4 && !loggetPa)
            {
                tryCounter++;

                try
                {
                    CustomApplicationContext.logg("hentTeliaBrukere() Try login");
                    reqCS = new createSessionRequest();
                    openAPI = new OpenAPI();
                    // systemID is a fixed value, while userID and the apiuserid credentials come
                    // from the context.
                    reqCS.systemID = "ZYFB0";
                    reqCS.userID = _CustomApplicationContext.TeliaUserid;
                    openAPI.apiuserid = _CustomApplicationContext.TeliaUserid + ":" + _CustomApplicationContext.TeliaPassword;

                    resCS = openAPI.createSession(reqCS);
                    loggetPa = true;
                }
                catch (System.Web.Services.Protocols.SoapException ex)
                {

                    CustomApplicationContext.logg("hentTeliaBrukere() SOAP Exception Message is TeliaAPIlogin(): " + ex.Message);
                    loggetPa = false;
                }
                catch (Exception ex)
                {

                    CustomApplicationContext.logg("hentTeliaBrukere() Exception Message TeliaAPIlogin(): " + ex.Message);
                    loggetPa = false;
                }

            }
            CustomApplicationContext.logg("hentTeliaBrukere() >>>   Fullført\n");
            return loggetPa;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts AppConfigUpdate.exe from the start-up folder with four arguments: "1", the "tel:"
        /// protocol and the quoted paths of ZenneLinC2C.exe and ZenneLin.exe, e.g. 1 "tel:"
        /// "&lt;dir&gt;\ZenneLinC2C.exe" "&lt;dir&gt;\ZenneLin.exe". UseShellExecute lets the shell
        /// start it, and a failure to start is shown to the user.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            //programieringsprotocol c2c
            string protocol = "tel:";

            string updateConfigProgram = Application.StartupPath + "\\AppConfigUpdate.exe";
            string filePathToSmartCall = Application.StartupPath + "\\ZenneLin.exe";
            string filePathToSmartCallC2C = Application.StartupPath + "\\ZenneLinC2C.exe";

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;

            startInfo.WorkingDirectory = Application.StartupPath;
            startInfo.FileName = updateConfigProgram;

            startInfo.Arguments = "1 \"" + protocol + "\" \"" + filePathToSmartCallC2C + "\" \"" + filePathToSmartCall + "\"";
            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Kunne ikke utføre oppdatering " + ex.Message);
            }
        }


        /// <summary>
        /// Opens a support page through the shell's default handler for web links.
        /// </summary>
        private void label46_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#klikk-for-a-ringe-click-to-call");
        }

        private void button3_Click_3(object sender, EventArgs e)
        {
        }


        private void label49_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://support.vendor.example/user/viewarticle/10022");

        }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reported no errors.
        /// </summary>
        private bool ValiderSertifikatCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        private void button5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps only digits and at most eight of them, then copies the number to
        /// textBoxPstnMobilBT and mobilnr. E.g. "912 34 567 8" becomes "912345678" and then
        /// "91234567". Assigning Text here can run this handler again, and that pass finds nothing
        /// left to strip or cut.
        /// </summary>
        private void textBoxPstnMobilPT_TextChanged(object sender, EventArgs e)
        {
            textBoxPstnMobilPT.Text = new string(textBoxPstnMobilPT.Text.Where(char.IsDigit).ToArray());

            if (textBoxPstnMobilPT.Text.Length > 8)
                textBoxPstnMobilPT.Text = textBoxPstnMobilPT.Text.Substring(0, 8);

            // Setting textBoxPstnMobilBT runs its own handler, which applies the same filter and
            // also sets mobilnr.
            textBoxPstnMobilBT.Text = textBoxPstnMobilPT.Text;
            mobilnr = textBoxPstnMobilPT.Text;
        }

        private void textBoxPstnMobilBT_TextChanged(object sender, EventArgs e)
        {
            textBoxPstnMobilBT.Text = new string(textBoxPstnMobilBT.Text.Where(char.IsDigit).ToArray());

            if (textBoxPstnMobilBT.Text.Length > 8)
                textBoxPstnMobilBT.Text = textBoxPstnMobilBT.Text.Substring(0, 8);

            // Filters like the PT handler but does not copy back, so an edit here leaves
            // textBoxPstnMobilPT unchanged.
            mobilnr = textBoxPstnMobilBT.Text;
        }



        private void checkBox22_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends a line prefixed with the local date and time to textBox9.
        /// </summary>
        private void txtlogg(string tekst)
        {
            textBox9.AppendText(DateTime.Now.ToString() + " " + tekst + Environment.NewLine);
        }

        /// <summary>
        /// Enables timer1, whose Tick calls sjekk.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;

        }

        /// <summary>
        /// Each call lengthens timer1's interval by 90 000 ms, so the gaps between ticks grow by 90
        /// seconds each time, e.g. 10 s, then 100 s, then 190 s. It then resumes the stored
        /// SuperOffice session if no identity is current, and suspends it again, keeping the state
        /// in SoState for the next call.
        /// </summary>
        private void sjekk()
        {

            timer1.Interval = timer1.Interval + 90000;
            CustomApplicationContext.logg("Innstillinfer/sjekk Intervall: " + timer1.Interval.ToString());




            // using disposes the session object held at entry when the block ends, even if
            // Continue has put a new object into the field. Suspend runs before that, on whichever
            // session the field holds at that point.
            using (_CustomApplicationContext.mySoSession)
            {
                if (SuperOffice.SoContext.CurrentIdentity != null)
                {
                    CustomApplicationContext.logg("Innstillinfer/sjekk lookupCrmDatabase:Logged on user is : " + SuperOffice.SoContext.CurrentIdentity.Name);
                }
                else
                {
                    CustomApplicationContext.logg("Innstillinfer/sjekk lookupCrmDatabase:Pending a Session");
                    try
                    {
                        // If Continue throws, the field keeps the previous session and the
                        // exception is only logged.
                        _CustomApplicationContext.mySoSession = SuperOffice.SoSession.Continue(_CustomApplicationContext.SoState);
                    }
                    catch (Exception ex)
                    {
                        CustomApplicationContext.logg("Innstillinfer/sjekk Exception Message (lookupCrmDatabase:SoSession.Continue: " + ex);
                        CustomApplicationContext.logg("Innstillinfer/sjekk lookupCrmDatabase:Ny login");

                    }
                }

                CustomApplicationContext.logg("Innstillinfer/sjekk Suspend");

                // The state returned by Suspend is what the next SoSession.Continue receives.
                _CustomApplicationContext.SoState = _CustomApplicationContext.mySoSession.Suspend();
            }


        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            sjekk();
        }



        /// <summary>
        /// Opens the help page for the selected tab. tabPage3 gets its own page only when
        /// MBNstandaloneVersjon is set; otherwise it matches none of the later tests and gets the
        /// general page.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage3 && _CustomApplicationContext.MBNstandaloneVersjon)//mobil
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#mobil-integrasjon-4");
            else if (tabControl1.SelectedTab == tabPage4)//Kryptering
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/");
            else if (tabControl1.SelectedTab == tabPage5)//Klikk for å ringe
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#klikk-for-a-ringe-click-to-call");
            else if (tabControl1.SelectedTab == tabPage6) //CRM
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#crm-integrasjon");
            else if (tabControl1.SelectedTab == tabPage7)//Overføring
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#overforing");
            else if (tabControl1.SelectedTab == tabPage8)//Microsoft Dynamics 365
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#crm-integrasjon");
            else if (tabControl1.SelectedTab == tabPage9) //Meldinger
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/#motta-og-sent-meldinger-til-smartcall-brukere");
            else //Om
                System.Diagnostics.Process.Start("https://www.vendor.example/smartcall-support/");

        }

        private void buttonSøkBluetooth_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Gives the mobile integration flag used by the export. For "0" it is the negation of
        /// checkBoxIntegrasjonIngen, "1" to "5" read their own box with "2" and "3" sharing one,
        /// and any other version returns the context's stored mobilIntegrasjon.
        /// </summary>
        private bool mobilIntegrasjon()
        {
            switch (_CustomApplicationContext.programverMobil)
            {
                case "0": return !checkBoxIntegrasjonIngen.Checked;
                case "1": return checkBoxIntegrasjonMbn.Checked;
                case "2":
                case "3": return checkBoxIntegrasjonTelia.Checked;
                case "4": return checkBoxIntegrasjonUnifon.Checked;
                case "5": return checkBoxIntegrasjonTalkmore.Checked;
                default: return _CustomApplicationContext.mobilIntegrasjon;
            }
        }

        /// <summary>
        /// checkBox25 and checkBox20 can be changed only while checkBox24 is checked, and their
        /// Checked values stay as they are while disabled.
        /// </summary>
        private void sjekkServicemodulEnabled()
        {
            checkBox25.Enabled = checkBox24.Checked;
            checkBox20.Enabled = checkBox24.Checked;
        }

        private void checkBox24_CheckedChanged(object sender, EventArgs e)
        {
            sjekkServicemodulEnabled();
        }

        private void textBoxLimeUsername_TextChanged(object sender, EventArgs e)
        {
            // LimeEpostEndret marks an edit since the last lookup, so leaving the box without
            // typing does not query again.
            LimeEpostEndret = true;
        }

        private void textBoxLimeUsername_Leave(object sender, EventArgs e)
        {
            // A lookup runs only after an edit, with visMelding true so the result is shown.
            if (LimeEpostEndret) sjekkLimeBrukernavn(true);
        }

        // Finner Lime-brukeren (coworker) med e-postadressen i textBoxLimeUsername
        private void sjekkLimeBrukernavn(bool visMelding)
        {
            string epost = textBoxLimeUsername.Text;
            // The flag is cleared before the request, so a failed lookup is not retried on the
            // next Leave unless the text changes again.
            LimeEpostEndret = false;
            try
            {
                // The request runs on a pool thread while the UI thread waits on Result. The
                // e-mail is escaped so characters such as "+" or "&" stay part of the query value.
                string svar = System.Threading.Tasks.Task.Run(() => CustomApplicationContext.LimeClient.GetStringAsync("limeobject/coworker/?email=" + Uri.EscapeDataString(epost))).Result;
                // Only the first hit under _embedded.limeobjects is used, and SelectToken gives
                // null when that list is empty or missing.
                var treff = Newtonsoft.Json.Linq.JObject.Parse(svar).SelectToken("_embedded.limeobjects[0]");
                // Without a hit, crmLimeId and crmLimeName keep their previous values, and the log
                // line shows those.
                if (treff != null)
                {
                    crmLimeId = treff["_id"].ToString();
                    crmLimeName = treff["name"].ToString();
                }
                CustomApplicationContext.logg("sjekkLimeBrukernavn " + epost + ": " + crmLimeId + " " + crmLimeName);
                if (visMelding) MessageBox.Show(treff != null ? "Lime-bruker: " + crmLimeName : "Fant ingen Lime-bruker med e-post " + epost);
            }
            catch (Exception ex)
            {
                // Errors, including failed requests and unparsable JSON, are only logged, and no
                // message is shown even when visMelding is true.
                CustomApplicationContext.logg("Feil i sjekkLimeBrukernavn: " + ex.Message);
            }
        }
    }

}
