/*
 * Shows the settings window and fills it from a CustomApplicationContext. The constructor builds
 * the controls, and init then copies the context's stored values into them. Along the way it picks
 * the mobile-operator tab and the CRM tab, adjusts lookup-mode radio buttons for some Telenor and
 * Talkmore setups, and reads SuperOffice values from app.config. For CRM version "2" it starts
 * loading SuperOffice activity types into the incoming and outgoing combo boxes in the background.
 * Choosing tabPage7 saves the settings through lagreInnstillinger.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;

namespace ZenneLin
{
    /// <summary>
    /// Innstillingsskjermen
    /// </summary>
    public partial class FormInnstillinger : Form
    {
        /// <summary>
        /// InitializeComponent creates every control that init writes to, so init can only be
        /// called after this constructor has run.
        /// </summary>
        public FormInnstillinger()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the context for the form's other methods and fills the controls from it. Several
        /// controls on different tabs are fed from one context value, so they start out showing the
        /// same setting. oppstartMobilPassord makes the form open on the phone-number tab. Where a
        /// combo box gets SelectedIndex or the track bar gets Value straight from a stored integer,
        /// a value outside the control's range throws ArgumentOutOfRangeException here.
        /// </summary>
        public async void init(CustomApplicationContext cac, bool oppstartMobilPassord)
        {
            _CustomApplicationContext = cac;

            //Må komme først
            checkBoxMittMbnAutomatisk.Checked = _CustomApplicationContext.TelenorMittMbnAutomatisk;
            // The same lookup-window seconds value goes to both the Telenor and the Talkmore text
            // box.
            textBoxOppslagsvinduSekunderTelenor.Text = _CustomApplicationContext.oppslagsvinduSekunder.ToString();
            textBoxOppslagsvinduSekunderTalkmore.Text = _CustomApplicationContext.oppslagsvinduSekunder.ToString();

            checkBox7.Checked = _CustomApplicationContext.clickToCallTastevalgAktivert;
            checkBoxBekreftC2C.Checked = _CustomApplicationContext.clickToCallBekreft;
            // The click-to-call key and modifier are restored as combo box text, not as an index,
            // so a stored string that matches no list item is still shown as typed.
            comboBox1.Text = _CustomApplicationContext.clickToCallKey;
            comboBox2.Text = _CustomApplicationContext.clickToCallKeyModifier;
            // clickToCallType 2, 3 and 4 select mobile, Skype and Teams. Any other value leaves
            // all three radio buttons unchecked.
            radioButtonC2Cmobil.Checked = (_CustomApplicationContext.clickToCallType == 2);
            radioButtonC2Cskype.Checked = (_CustomApplicationContext.clickToCallType == 3);
            radioButtonC2cTeams.Checked = (_CustomApplicationContext.clickToCallType == 4);

            checkBoxBusylightAktiver.Checked = _CustomApplicationContext.busylightAktiver;
            // TrackBar.Value must lie between the bar's Minimum and Maximum, otherwise the
            // assignment throws.
            trackBarBusylightVolum.Value = _CustomApplicationContext.busylightVolum;
            checkBoxBusylightBlinkRing.Checked = _CustomApplicationContext.busylightBlinkRing;
            checkBoxBusylightPulsOpptatt.Checked = _CustomApplicationContext.busylightPulsOpptatt;

            checkBox22.Checked = _CustomApplicationContext.crmSoSingleSignon;

            textBox5.Text = _CustomApplicationContext.smsUser;
            textBox6.Text = _CustomApplicationContext.smsPw;
            checkBox2.Checked = _CustomApplicationContext.smsLagre;

            // One queue-number string fills both the Mbn and the PT queue boxes.
            textBoxMbnQueue.Text = _CustomApplicationContext.mbnNummerliste;
            textBoxPTQueue.Text = _CustomApplicationContext.mbnNummerliste;

            textBox19.Text = _CustomApplicationContext.CrmWebUrl;
            textBox3.Text = _CustomApplicationContext.CrmSoUrl1;
            textBox15.Text = _CustomApplicationContext.CrmSoUrl2;
            textBox13.Text = _CustomApplicationContext.crmSoUser;
            textBox14.Text = _CustomApplicationContext.crmSoPw;
            checkBox16.Checked = _CustomApplicationContext.CrmSoNysamtale;
            checkBox18.Checked = _CustomApplicationContext.CrmSoNysamtale;
            checkBox26.Checked = _CustomApplicationContext.CrmSoVisKontakt;

            // CrmSoHentFirma drives two checkboxes, just as CrmSoNysamtale does for checkBox16 and
            // checkBox18 above.
            checkBox19.Checked = _CustomApplicationContext.CrmSoHentFirma;
            checkBox21.Checked = _CustomApplicationContext.CrmSoHentFirma;

            checkBox17.Checked = _CustomApplicationContext.CrmSoFirmakort;
            checkBox23.Checked = _CustomApplicationContext.CrmSoPersonkort;
            checkBox24.Checked = _CustomApplicationContext.CrmSoMedServicemodul;
            checkBox25.Checked = _CustomApplicationContext.CrmSoService;
            checkBox20.Checked = _CustomApplicationContext.CrmSoNySak;

            // Both web-URL combo boxes take the same CrmWebUrlAktiv index and are paired with the
            // same CrmWebUrl text.
            comboBoxSoWebUrlAktiv.SelectedIndex = _CustomApplicationContext.CrmWebUrlAktiv;
            textBoxSoWebUrl.Text = _CustomApplicationContext.CrmWebUrl;

            comboBoxSoOpWebUrlAktiv.SelectedIndex = _CustomApplicationContext.CrmWebUrlAktiv;
            textBoxSoOpWebUrl.Text = _CustomApplicationContext.CrmWebUrl;

            checkBoxCrmFjernPluss47.Checked = _CustomApplicationContext.CrmFjernPluss47;
            checkBoxCrmFjernPlussUtland.Checked = _CustomApplicationContext.CrmFjernPlussUtland;

            textBoxDynamicsBrukernavn.Text = _CustomApplicationContext.DynamicsBrukernavn;
            textBoxDynamicsAppId.Text = _CustomApplicationContext.DynamicsAppId;
            textBoxDynamicsTenant.Text = _CustomApplicationContext.DynamicsTenant;
            textBoxDynamicsOrganizationUri.Text = _CustomApplicationContext.DynamicsOrganizationUri;
            textBoxDynamicsPassord.Text = _CustomApplicationContext.DynamicsPassord;
            textBoxDynamicsUserMail.Text = _CustomApplicationContext.DynamicsUserMail;
            textBoxZendeskServiceUri.Text = _CustomApplicationContext.ZendeskServiceUri;
            textBoxSalesforceUri.Text = _CustomApplicationContext.SalesforceUri;

            comboBoxDynamicsHistorikkInn.SelectedIndex = _CustomApplicationContext.CrmHistorikkInn;
            comboBoxDynamicsHistorikkUt.SelectedIndex = _CustomApplicationContext.CrmHistorikkUt;

            // One shared setting, crmIgnorerLikePersonFirmaTreff, sets the matching combo box on
            // each of the seven CRM tabs.
            comboBoxSolcrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;
            comboBoxSoocrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;
            comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;
            comboBoxLimecrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;
            comboBoxHScrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;
            comboBoxZDcrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;
            comboBoxSFcrmIgnorerLikePersonFirmaTreff.SelectedIndex = _CustomApplicationContext.crmIgnorerLikePersonFirmaTreff;

            checkBoxZdTicket.Checked = _CustomApplicationContext.CrmZdTicket;

            // Converts the stored incoming lookup mode to a combo index: 0→0, 1→1, 3→2, 5→3, and
            // anything else→1. For example, a stored mode of 3 selects index 2, and a stored 4
            // falls back to index 1.
            if (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 0)
                comboBoxDynamicsKontaktkort.SelectedIndex = 0;
            else if (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 1)
                comboBoxDynamicsKontaktkort.SelectedIndex = 1;
            else if (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 3)
                comboBoxDynamicsKontaktkort.SelectedIndex = 2;
            else if (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 5)
                comboBoxDynamicsKontaktkort.SelectedIndex = 3;
            else
                comboBoxDynamicsKontaktkort.SelectedIndex = 1;

            comboBoxDynamicsTimeforing.SelectedIndex = _CustomApplicationContext.CrmDynamicsTimeforing;
            checkBoxDynamicsLoggFirma.Checked = _CustomApplicationContext.CrmDynamicsLoggFirma;
            checkBoxDynamicsHistorikkAapne.Checked = _CustomApplicationContext.CrmHistorikkAapne;
            comboBoxDynamicsSak.SelectedIndex = _CustomApplicationContext.crmSakAutomatisk;

            comboBoxZendeskSak.SelectedIndex = _CustomApplicationContext.crmSakAutomatisk;

            // The fixed, mobile and country-code formatting indexes are shared, so the Dynamics
            // and Lime tabs both show the same three values.
            comboBoxDynFasttlf.SelectedIndex = _CustomApplicationContext.CrmFormatFast;
            comboBoxDynMobtlf.SelectedIndex = _CustomApplicationContext.CrmFormatMobil;
            comboBoxDynLandskode.SelectedIndex = _CustomApplicationContext.CrmFormatLandskode;

            comboBoxLimeFasttlf.SelectedIndex = _CustomApplicationContext.CrmFormatFast;
            comboBoxLimeMobtlf.SelectedIndex = _CustomApplicationContext.CrmFormatMobil;
            comboBoxLimeLandskode.SelectedIndex = _CustomApplicationContext.CrmFormatLandskode;
            //Lime historikk
            comboBoxLimeHistorikkInn.SelectedIndex = _CustomApplicationContext.CrmHistorikkInn;
            comboBoxLimeHistorikkUt.SelectedIndex = _CustomApplicationContext.CrmHistorikkUt;

            textBoxLimeApi.Text = _CustomApplicationContext.CrmLimeApi;
            textBoxLimeKey.Text = _CustomApplicationContext.CrmLimeKey;
            textBoxLimeClient.Text = _CustomApplicationContext.CrmLimeClient;
            // checkBox15 on the Lime tab is bound to CrmSoNysamtale as well, the same value as
            // checkBox16 and checkBox18.
            checkBox15.Checked = _CustomApplicationContext.CrmSoNysamtale;


            textBoxLimeUsername.Text = _CustomApplicationContext.CrmLimeEmail;

            checkBoxLimePersonMobil.Checked = _CustomApplicationContext.CrmLimePersonMobil;
            checkBoxLimePersonFast.Checked = _CustomApplicationContext.CrmLimePersonFast;

            checkBoxLimeFirmaMobil.Checked = _CustomApplicationContext.CrmLimeFirmaMobil;
            checkBoxLimeFirmaFast.Checked = _CustomApplicationContext.CrmLimeFirmaFast;

            //Helpscout samtaleperson
            comboBoxHSSamtalePerson.SelectedIndex = _CustomApplicationContext.CrmSamtalePerson;
            //Helpscout  historikk
            comboBoxHShistorikkInn.SelectedIndex = _CustomApplicationContext.CrmHistorikkInn;
            comboBoxHShistorikkUt.SelectedIndex = _CustomApplicationContext.CrmHistorikkUt;
            //Zendesk samtaleperson
            comboBoxZendeskServiceSamtalePerson.SelectedIndex = _CustomApplicationContext.CrmSamtalePerson;
            //Zendesk  historikk
            comboBoxZendeskServiceHistorikkInn.SelectedIndex = _CustomApplicationContext.CrmHistorikkInn;
            comboBoxZendeskServiceHistorikkUt.SelectedIndex = _CustomApplicationContext.CrmHistorikkUt;
            //Salesforce samtaleperson
            comboBoxSalesforceSamtalePerson.SelectedIndex = _CustomApplicationContext.CrmSamtalePerson;
            //Salesforce  historikk
            comboBoxSalesforceHistorikkInn.SelectedIndex = _CustomApplicationContext.CrmHistorikkInn;
            comboBoxSalesforceHistorikkUt.SelectedIndex = _CustomApplicationContext.CrmHistorikkUt;

            textBox11.Text = _CustomApplicationContext.adminKode;
            // The 8-digit mobile number is shown on three tabs and also copied into the mobilnr
            // field.
            textBoxPstnMobilBT.Text = _CustomApplicationContext.pstnMobil8;
            textBoxPstnMobilC2C.Text = _CustomApplicationContext.pstnMobil8;
            textBoxPstnMobilPT.Text = _CustomApplicationContext.pstnMobil8;

            // The Unifon queue list is stored with semicolons between entries and shown one entry
            // per line. For example, "100;200" appears as two lines.
            textBoxUnifonQueuelist.Text = _CustomApplicationContext.unifonQueuelist.Replace(";", Environment.NewLine);

            checkBoxUnifonQueueAll.Checked = _CustomApplicationContext.unifonQueueAll;

            mobilnr = _CustomApplicationContext.pstnMobil8;
            textBoxCallerId.Text = _CustomApplicationContext.PhoneroTeliaCallerId;

            textBoxUnifonInfo.Text = "Bruker: " + _CustomApplicationContext.UnifonNavn;
            // When pstnFast8 is anything other than the empty string, both a main and an extra
            // number are listed. Otherwise only the mobile number is shown, as a single
            // telephone-number line.
            if (_CustomApplicationContext.pstnFast8 != "")
            {
                textBoxUnifonInfo.Text += Environment.NewLine + "Hovednummer:" + _CustomApplicationContext.pstnMobil8;
                textBoxUnifonInfo.Text += Environment.NewLine + "Tilleggsnummer:" + _CustomApplicationContext.pstnFast8;
            }
            else
            {
                textBoxUnifonInfo.Text += Environment.NewLine + "Telefonnummer:" + _CustomApplicationContext.pstnMobil8;
            }

            checkBox4.Checked = _CustomApplicationContext.mottaEksterneMeldinger;

            // The mobile operator code picks the tab in tabControl3 and its integration checkbox.
            // "2" (Telia) and "3" (Telia Phonero) share tab 2. Each operator's checkbox can be
            // changed only when programversjon is "0", "1" or "2". For "0" the "none" checkbox
            // shows the inverse of mobilIntegrasjon and is always disabled. Unknown codes just
            // show tab 0.
            switch (_CustomApplicationContext.programverMobil)
            {
                case "0": //Ingen
                    tabControl3.SelectedIndex = 0;
                    checkBoxIntegrasjonIngen.Checked = !_CustomApplicationContext.mobilIntegrasjon;
                    checkBoxIntegrasjonIngen.Enabled = false;
                    break;
                case "1": //Mbn
                    tabControl3.SelectedIndex = 1;
                    checkBoxIntegrasjonMbn.Checked = _CustomApplicationContext.mobilIntegrasjon;
                    checkBoxIntegrasjonMbn.Enabled = _CustomApplicationContext.programversjon == "0" || _CustomApplicationContext.programversjon == "1" || _CustomApplicationContext.programversjon == "2";
                    break;
                case "2": //Telia
                    tabControl3.SelectedIndex = 2;
                    checkBoxIntegrasjonTelia.Checked = _CustomApplicationContext.mobilIntegrasjon;
                    checkBoxIntegrasjonTelia.Enabled = _CustomApplicationContext.programversjon == "0" || _CustomApplicationContext.programversjon == "1" || _CustomApplicationContext.programversjon == "2";
                    break;
                case "3": //Telia Phonero
                    tabControl3.SelectedIndex = 2;
                    checkBoxIntegrasjonTelia.Checked = _CustomApplicationContext.mobilIntegrasjon;
                    checkBoxIntegrasjonTelia.Enabled = _CustomApplicationContext.programversjon == "0" || _CustomApplicationContext.programversjon == "1" || _CustomApplicationContext.programversjon == "2";
                    break;
                case "4": //Unifon
                    tabControl3.SelectedIndex = 3;
                    checkBoxIntegrasjonUnifon.Checked = _CustomApplicationContext.mobilIntegrasjon;
                    checkBoxIntegrasjonUnifon.Enabled = _CustomApplicationContext.programversjon == "0" || _CustomApplicationContext.programversjon == "1" || _CustomApplicationContext.programversjon == "2";
                    break;
                case "5": //Talkmore
                    tabControl3.SelectedIndex = 4;
                    checkBoxIntegrasjonTalkmore.Checked = _CustomApplicationContext.mobilIntegrasjon;
                    checkBoxIntegrasjonTalkmore.Enabled = _CustomApplicationContext.programversjon == "0" || _CustomApplicationContext.programversjon == "1" || _CustomApplicationContext.programversjon == "2";
                    break;
                default:
                    tabControl3.SelectedIndex = 0;
                    break;
            }

            // Outgoing and incoming lookup modes 1, 3 and 5 map to radio buttons 3, 5 and 7. Every
            // button is assigned, so a mode of 0 or any other value leaves a whole group
            // unchecked.
            radioButton3u.Checked = (_CustomApplicationContext.CrmAutoOppslagsmodusUt == 1);
            radioButton5u.Checked = (_CustomApplicationContext.CrmAutoOppslagsmodusUt == 3);
            radioButton7u.Checked = (_CustomApplicationContext.CrmAutoOppslagsmodusUt == 5);

            radioButton3i.Checked = (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 1);
            radioButton5i.Checked = (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 3);
            radioButton7i.Checked = (_CustomApplicationContext.CrmAutoOppslagsmodusInn == 5);


            // With the older Telenor Mitt Mbn setup (NyTelenorMittMbn false and TelenorMittMbn
            // true), mode 3 is shown as mode 1 in both directions. Only the radio buttons change
            // here; the context values stay as stored.
            if (!_CustomApplicationContext.NyTelenorMittMbn)
            {
                if ((_CustomApplicationContext.TelenorMittMbn) && (radioButton5u.Checked))
                {
                    radioButton5u.Checked = false;
                    radioButton3u.Checked = true;
                };
                if ((_CustomApplicationContext.TelenorMittMbn) && (radioButton5i.Checked))
                {
                    radioButton5i.Checked = false;
                    radioButton3i.Checked = true;
                };

            };
            // The Talkmore standalone version also demotes mode 3 to mode 1, whatever the Telenor
            // flags are.
            if ((_CustomApplicationContext.TalkmorestandaloneVersjon) && (radioButton5u.Checked))
            {
                radioButton5u.Checked = false;
                radioButton3u.Checked = true;
            };
            if ((_CustomApplicationContext.TalkmorestandaloneVersjon) && (radioButton5i.Checked))
            {
                radioButton5i.Checked = false;
                radioButton3i.Checked = true;
            };

            // The CRM version code decides extra UI work. "2" starts the SuperOffice activity-type
            // load, "3" reveals label82 and label83, "4" hides groupBox1 and groupBox2, and "1"
            // and "5" change nothing. Without CRM only the order label is shown.
            if (_CustomApplicationContext.medCrm)
            {
                if (_CustomApplicationContext.crmVersjon == "1")                      //Microsoft Dynamics 365
                {
                }
                else if (_CustomApplicationContext.crmVersjon == "2")                      //SuperOffice
                {
                    // The call is not awaited, so init goes on filling controls while the activity
                    // types are fetched. The method catches its own errors.
                    fyllRingetypeListAsync();
                }
                else if (_CustomApplicationContext.crmVersjon == "3")                      //Lime
                {
                    label82.Visible = true;
                    label83.Visible = true;
                }
                else if (_CustomApplicationContext.crmVersjon == "4")                        //Legacy
                {
                    groupBox1.Visible = false;
                    groupBox2.Visible = false;
                }
                else if (_CustomApplicationContext.crmVersjon == "5")                        //Violine CTI    
                {
                }

                // Reads the "SuperOffice/Services" app.config section. defaultMode "Local" sets
                // crmValgConfigFile to 3 and "Remote" sets it to 2; any other value leaves it
                // unchanged. If the section is missing, the cast gives null and the indexer
                // throws, which lands in the catch below.
                if (_CustomApplicationContext.crmVersjon == "3")
                {
                    try
                    {
                        NameValueCollection settings = ConfigurationManager.GetSection("SuperOffice/Services") as NameValueCollection;


                        if (settings["defaultMode"] == "Local")
                            crmValgConfigFile = 3;
                        else if (settings["defaultMode"] == "Remote")
                            crmValgConfigFile = 2;


                        // remoteBaseUrl is written to both textBox15 and CrmSoUrl2, so after the
                        // next two lines the box still shows remoteBaseUrl.
                        textBox15.Text = settings["remoteBaseUrl"];
                        _CustomApplicationContext.CrmSoUrl2 = settings["remoteBaseUrl"];

                        textBox15.Text = _CustomApplicationContext.CrmSoUrl2;
                        radioButton4.Checked = _CustomApplicationContext.CrmSoWebklient;
                        // radioButton6 and radioButton5 are set as opposites from
                        // CrmOppslagTypeWeburl.
                        radioButton6.Checked = !_CustomApplicationContext.CrmOppslagTypeWeburl;
                        radioButton5.Checked = _CustomApplicationContext.CrmOppslagTypeWeburl;

                    }
                    catch (Exception ee)
                    {
                        // On failure the error is logged and CrmSoUrl2 is cleared, so the stored
                        // remote URL is left empty rather than stale.
                        CustomApplicationContext.logg("Kunne ikke lese app.config SO setup " + ee.Message);
                        _CustomApplicationContext.CrmSoUrl2 = "";
                    }

                }


            }
            else
            {
                labelCrmOppslagBestill.Visible = true;
            }

            try
            {
                // A non-numeric crmVersjon throws FormatException and a number too large for Int16
                // throws OverflowException; both send the catch to tab 0. A null string converts
                // to 0.
                int crmVersjonNr = Convert.ToInt16(_CustomApplicationContext.crmVersjon);
                tabControl2.SelectedIndex = crmVersjonNr;

                // CRM codes and tab positions differ. 2 (SuperOffice) goes to tab 3 and 3 (Lime)
                // to tab 2. 4 and 6 share tab 4, and 7–10 go to tabs 6–9. For example, code 8
                // opens tab 7. This switch overrides the direct assignment above for every code,
                // and unknown codes fall to tab 0.
                switch (crmVersjonNr)
                {
                    case 0: //Ingen
                        tabControl2.SelectedIndex = 0;
                        break;
                    case 1: //D365
                        tabControl2.SelectedIndex = 1;
                        break;
                    case 2: //Super
                        tabControl2.SelectedIndex = 3;
                        break;
                    case 3: //Lime
                        tabControl2.SelectedIndex = 2;
                        break;
                    case 4: //Legacy
                        tabControl2.SelectedIndex = 4;
                        break;
                    case 5: //CTI
                        tabControl2.SelectedIndex = 5;
                        break;
                    case 6: //Zeacom
                        tabControl2.SelectedIndex = 4;
                        break;
                    case 7: //Helpscout
                        tabControl2.SelectedIndex = 6;
                        break;
                    case 8: //Zendesk, inbound
                        tabControl2.SelectedIndex = 7;
                        break;
                    case 9: //Zendesk, server side
                        tabControl2.SelectedIndex = 8;
                        break;
                    case 10: //Salesforce , server side
                        tabControl2.SelectedIndex = 9;
                        break;
                    default:
                        tabControl2.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception)
            {
                tabControl2.SelectedIndex = 0;
            }

            //Ved oppstart, mobilpassord ikke satt:
            if (oppstartMobilPassord)
            {
                // Opens the phone tab and marks the click-to-call mobile number box in yellow, so
                // the missing value stands out at startup.
                tabControl1.SelectedTab = tabPage3;
                textBoxPstnMobilC2C.BackColor = System.Drawing.Color.Yellow;
            }

            // Runs only after all the checkboxes and combo boxes above hold their loaded values.
            sjekkServicemodulEnabled();

            // For the older Mitt Mbn integration, a port of 0 means none has been assigned yet. A
            // free port is then picked, and restart is set to true.
            if (_CustomApplicationContext.NyTelenorMittMbn == false)
            {
                if (_CustomApplicationContext.TelenorRestPortnummer == 0)
                {
                    _CustomApplicationContext.TelenorRestPortnummer = _CustomApplicationContext.GetRandomUnusedPort();
                    restart = true;
                };
                labelMittMbn.Text = "http://localhost:" + _CustomApplicationContext.TelenorRestPortnummer.ToString() + "/?query=<telefonnummer>&queue=<kønummer>&direction=<inn/ut>";
            };
        }

        /// <summary>
        /// Selecting the page named "tabPage7" calls lagreInnstillinger(false); other tabs trigger
        /// nothing.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == "tabPage7")
                lagreInnstillinger(false);
        }

        /// <summary>
        /// Loads SuperOffice task types into the incoming and outgoing call combo boxes. It first
        /// refreshes the access token through SOonlineSjekkAccesToken, then asks a ListAgent built
        /// from soOnlineConfig for the tasks.
        /// </summary>
        private async void fyllRingetypeListAsync()
        {
            string status = "1";
            try
            {
                CustomApplicationContext.logg("Innstillinger: fyllRingetypeListe");

                await _CustomApplicationContext.SOonlineSjekkAccesToken("soSok");

                // antall counts the rows added, so antall - 1 is the index of the row just
                // appended.
                int antall = 0;

                var listAgent = new SuperOffice.WebApi.Agents.ListAgent(_CustomApplicationContext.soOnlineConfig);


                var data = await listAgent.GetTasksAsync((SuperOffice.WebApi.RequestOptions)null);
                // Each task's Value is appended to both combo boxes and its Id to comboBoxId, so
                // position i in comboBoxId holds the Id for item i in either combo box. Rows are
                // appended to whatever the lists already hold.
                foreach (SuperOffice.WebApi.Data.Task row in data)
                {
                    antall += 1;
                    comboBoxUt.Items.Add(row.Value);
                    comboBoxInn.Items.Add(row.Value);
                    comboBoxId.Add(row.Id);
                    // Ids are compared as strings against the stored outgoing and incoming task
                    // ids. For example, if the third row's Id equals CrmSoNysamtaleInn, antall is
                    // 3 and comboBoxInn selects index 2. If nothing matches, the selection is left
                    // as it was.
                    if (Convert.ToString(row.Id) == Convert.ToString(_CustomApplicationContext.CrmSoNysamtaleUt))
                        comboBoxUt.SelectedIndex = antall - 1;
                    if (Convert.ToString(row.Id) == Convert.ToString(_CustomApplicationContext.CrmSoNysamtaleInn))
                        comboBoxInn.SelectedIndex = antall - 1;
                }
            }
            catch (Exception ee)
            {
                // Any failure, including the token refresh or the fetch, shows a message box and
                // writes a log entry. status is never changed from "1", so the log always reads
                // "(1)".
                System.Windows.Forms.MessageBox.Show("Fikk ikke hentet SuperOffice aktivitetstyper for samtaler inn/ut, mulig årsak kan være at SmartCall ikke har logget inn i SuperOffice enda.");
                CustomApplicationContext.logg("Feil i henting av SO aktivitetstyper for samtaler inn/ut: (" + status + ") " + ee.Message);
            }


        }
    }
}
