namespace ZenneLin
{
    partial class FormInnstillinger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.button11 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPstnMobilC2C = new System.Windows.Forms.TextBox();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tabPageMobilIngen = new System.Windows.Forms.TabPage();
            this.tabPageMobilMbn = new System.Windows.Forms.TabPage();
            this.tabPageMobilTelia = new System.Windows.Forms.TabPage();
            this.tabPageMobilUnifon = new System.Windows.Forms.TabPage();
            this.tabPageMobilTalkmore = new System.Windows.Forms.TabPage();
            this.checkBoxIntegrasjonIngen = new System.Windows.Forms.CheckBox();
            this.checkBoxIntegrasjonMbn = new System.Windows.Forms.CheckBox();
            this.checkBoxMittMbnAutomatisk = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxOppslagsvinduSekunderTelenor = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMbnQueue = new System.Windows.Forms.TextBox();
            this.labelMittMbn = new System.Windows.Forms.Label();
            this.checkBoxIntegrasjonTelia = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPstnMobilPT = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPTQueue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCallerId = new System.Windows.Forms.TextBox();
            this.checkBoxIntegrasjonUnifon = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxUnifonInfo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxUnifonQueuelist = new System.Windows.Forms.TextBox();
            this.checkBoxUnifonQueueAll = new System.Windows.Forms.CheckBox();
            this.checkBoxIntegrasjonTalkmore = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxOppslagsvinduSekunderTalkmore = new System.Windows.Forms.TextBox();
            this.checkBoxAktiverBluetooth = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxPstnMobilBT = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBoxBekreftC2C = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.radioButtonC2Cmobil = new System.Windows.Forms.RadioButton();
            this.radioButtonC2Cskype = new System.Windows.Forms.RadioButton();
            this.radioButtonC2cTeams = new System.Windows.Forms.RadioButton();
            this.button4 = new System.Windows.Forms.Button();
            this.label46 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPageCrmIngen = new System.Windows.Forms.TabPage();
            this.tabPageCrmWeb = new System.Windows.Forms.TabPage();
            this.tabPageCrmSo = new System.Windows.Forms.TabPage();
            this.tabPageCrmSoOnline = new System.Windows.Forms.TabPage();
            this.tabPageCrmDynamics = new System.Windows.Forms.TabPage();
            this.tabPageCrmLime = new System.Windows.Forms.TabPage();
            this.tabPageCrmHubSpot = new System.Windows.Forms.TabPage();
            this.tabPageCrmZendesk = new System.Windows.Forms.TabPage();
            this.tabPageCrmZendeskServer = new System.Windows.Forms.TabPage();
            this.tabPageCrmSalesforce = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton3u = new System.Windows.Forms.RadioButton();
            this.radioButton5u = new System.Windows.Forms.RadioButton();
            this.radioButton7u = new System.Windows.Forms.RadioButton();
            this.radioButton3i = new System.Windows.Forms.RadioButton();
            this.radioButton5i = new System.Windows.Forms.RadioButton();
            this.radioButton7i = new System.Windows.Forms.RadioButton();
            this.labelCrmOppslagBestill = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.checkBoxCrmFjernPluss47 = new System.Windows.Forms.CheckBox();
            this.checkBoxCrmFjernPlussUtland = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBoxSoOpWebUrlAktiv = new System.Windows.Forms.ComboBox();
            this.textBoxSoOpWebUrl = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.checkBox26 = new System.Windows.Forms.CheckBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.checkBox24 = new System.Windows.Forms.CheckBox();
            this.checkBox25 = new System.Windows.Forms.CheckBox();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBoxUt = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxInn = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxSoWebUrlAktiv = new System.Windows.Forms.ComboBox();
            this.textBoxSoWebUrl = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxDynamicsBrukernavn = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxDynamicsPassord = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxDynamicsUserMail = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxDynamicsAppId = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBoxDynamicsTenant = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxDynamicsOrganizationUri = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.comboBoxDynamicsKontaktkort = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comboBoxDynamicsHistorikkInn = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.comboBoxDynamicsHistorikkUt = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBoxDynamicsTimeforing = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBoxDynamicsSak = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxDynFasttlf = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxDynMobtlf = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBoxDynLandskode = new System.Windows.Forms.ComboBox();
            this.checkBoxDynamicsLoggFirma = new System.Windows.Forms.CheckBox();
            this.checkBoxDynamicsHistorikkAapne = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxLimeApi = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxLimeKey = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.textBoxLimeClient = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.textBoxLimeUsername = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBoxLimeHistorikkInn = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.comboBoxLimeHistorikkUt = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.comboBoxLimeFasttlf = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.comboBoxLimeMobtlf = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.comboBoxLimeLandskode = new System.Windows.Forms.ComboBox();
            this.checkBoxLimePersonMobil = new System.Windows.Forms.CheckBox();
            this.checkBoxLimePersonFast = new System.Windows.Forms.CheckBox();
            this.checkBoxLimeFirmaMobil = new System.Windows.Forms.CheckBox();
            this.checkBoxLimeFirmaFast = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.comboBoxHSSamtalePerson = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBoxHShistorikkInn = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.comboBoxHShistorikkUt = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.textBoxZendeskServiceUri = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.comboBoxZendeskServiceSamtalePerson = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.comboBoxZendeskServiceHistorikkInn = new System.Windows.Forms.ComboBox();
            this.label59 = new System.Windows.Forms.Label();
            this.comboBoxZendeskServiceHistorikkUt = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.comboBoxZendeskSak = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.checkBoxZdTicket = new System.Windows.Forms.CheckBox();
            this.label62 = new System.Windows.Forms.Label();
            this.textBoxSalesforceUri = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.comboBoxSalesforceSamtalePerson = new System.Windows.Forms.ComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.comboBoxSalesforceHistorikkInn = new System.Windows.Forms.ComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.comboBoxSalesforceHistorikkUt = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff = new System.Windows.Forms.ComboBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.label67 = new System.Windows.Forms.Label();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.button8 = new System.Windows.Forms.Button();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.checkBoxBusylightAktiver = new System.Windows.Forms.CheckBox();
            this.label70 = new System.Windows.Forms.Label();
            this.trackBarBusylightVolum = new System.Windows.Forms.TrackBar();
            this.checkBoxBusylightBlinkRing = new System.Windows.Forms.CheckBox();
            this.checkBoxBusylightPulsOpptatt = new System.Windows.Forms.CheckBox();
            this.button6 = new System.Windows.Forms.Button();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tabPageMobilIngen.SuspendLayout();
            this.tabPageMobilMbn.SuspendLayout();
            this.tabPageMobilTelia.SuspendLayout();
            this.tabPageMobilUnifon.SuspendLayout();
            this.tabPageMobilTalkmore.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPageCrmIngen.SuspendLayout();
            this.tabPageCrmWeb.SuspendLayout();
            this.tabPageCrmSo.SuspendLayout();
            this.tabPageCrmSoOnline.SuspendLayout();
            this.tabPageCrmDynamics.SuspendLayout();
            this.tabPageCrmLime.SuspendLayout();
            this.tabPageCrmHubSpot.SuspendLayout();
            this.tabPageCrmZendesk.SuspendLayout();
            this.tabPageCrmZendeskServer.SuspendLayout();
            this.tabPageCrmSalesforce.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBusylightVolum)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(660, 500);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(12, 525);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 23);
            this.button11.TabIndex = 1;
            this.button11.Text = "Hjelp";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(516, 525);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(597, 525);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Avbryt";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.textBoxPstnMobilC2C);
            this.tabPage3.Controls.Add(this.tabControl3);
            this.tabPage3.Controls.Add(this.checkBoxAktiverBluetooth);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.textBoxPstnMobilBT);
            this.tabPage3.Controls.Add(this.label49);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(652, 474);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Mobil";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.checkBox7);
            this.tabPage5.Controls.Add(this.checkBoxBekreftC2C);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.comboBox2);
            this.tabPage5.Controls.Add(this.comboBox1);
            this.tabPage5.Controls.Add(this.button3);
            this.tabPage5.Controls.Add(this.label12);
            this.tabPage5.Controls.Add(this.radioButtonC2Cmobil);
            this.tabPage5.Controls.Add(this.radioButtonC2Cskype);
            this.tabPage5.Controls.Add(this.radioButtonC2cTeams);
            this.tabPage5.Controls.Add(this.button4);
            this.tabPage5.Controls.Add(this.label46);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(652, 474);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Klikk for å ringe";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.tabControl2);
            this.tabPage6.Controls.Add(this.groupBox1);
            this.tabPage6.Controls.Add(this.groupBox2);
            this.tabPage6.Controls.Add(this.labelCrmOppslagBestill);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(652, 474);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "CRM";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.checkBox4);
            this.tabPage9.Controls.Add(this.label67);
            this.tabPage9.Controls.Add(this.textBox11);
            this.tabPage9.Controls.Add(this.label68);
            this.tabPage9.Controls.Add(this.textBox5);
            this.tabPage9.Controls.Add(this.label69);
            this.tabPage9.Controls.Add(this.textBox6);
            this.tabPage9.Controls.Add(this.checkBox2);
            this.tabPage9.Controls.Add(this.button8);
            this.tabPage9.Controls.Add(this.textBox12);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(652, 474);
            this.tabPage9.TabIndex = 3;
            this.tabPage9.Text = "Meldinger";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.checkBoxBusylightAktiver);
            this.tabPage4.Controls.Add(this.label70);
            this.tabPage4.Controls.Add(this.trackBarBusylightVolum);
            this.tabPage4.Controls.Add(this.checkBoxBusylightBlinkRing);
            this.tabPage4.Controls.Add(this.checkBoxBusylightPulsOpptatt);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(652, 474);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "Busylight";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.button6);
            this.tabPage8.Controls.Add(this.textBox9);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(652, 474);
            this.tabPage8.TabIndex = 5;
            this.tabPage8.Text = "SuperOffice";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label71);
            this.tabPage7.Controls.Add(this.textBox7);
            this.tabPage7.Controls.Add(this.button9);
            this.tabPage7.Controls.Add(this.button10);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(652, 474);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Overføring";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mobilnummer:";
            // 
            // textBoxPstnMobilC2C
            // 
            this.textBoxPstnMobilC2C.Location = new System.Drawing.Point(200, 12);
            this.textBoxPstnMobilC2C.Name = "textBoxPstnMobilC2C";
            this.textBoxPstnMobilC2C.Size = new System.Drawing.Size(120, 20);
            this.textBoxPstnMobilC2C.TabIndex = 1;
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tabPageMobilIngen);
            this.tabControl3.Controls.Add(this.tabPageMobilMbn);
            this.tabControl3.Controls.Add(this.tabPageMobilTelia);
            this.tabControl3.Controls.Add(this.tabPageMobilUnifon);
            this.tabControl3.Controls.Add(this.tabPageMobilTalkmore);
            this.tabControl3.Location = new System.Drawing.Point(6, 44);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(638, 260);
            this.tabControl3.TabIndex = 2;
            // 
            // tabPageMobilIngen
            // 
            this.tabPageMobilIngen.Controls.Add(this.checkBoxIntegrasjonIngen);
            this.tabPageMobilIngen.Location = new System.Drawing.Point(4, 22);
            this.tabPageMobilIngen.Name = "tabPageMobilIngen";
            this.tabPageMobilIngen.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMobilIngen.Size = new System.Drawing.Size(630, 234);
            this.tabPageMobilIngen.TabIndex = 0;
            this.tabPageMobilIngen.Text = "Ingen";
            this.tabPageMobilIngen.UseVisualStyleBackColor = true;
            // 
            // tabPageMobilMbn
            // 
            this.tabPageMobilMbn.Controls.Add(this.checkBoxIntegrasjonMbn);
            this.tabPageMobilMbn.Controls.Add(this.checkBoxMittMbnAutomatisk);
            this.tabPageMobilMbn.Controls.Add(this.label2);
            this.tabPageMobilMbn.Controls.Add(this.textBoxOppslagsvinduSekunderTelenor);
            this.tabPageMobilMbn.Controls.Add(this.label3);
            this.tabPageMobilMbn.Controls.Add(this.textBoxMbnQueue);
            this.tabPageMobilMbn.Controls.Add(this.labelMittMbn);
            this.tabPageMobilMbn.Location = new System.Drawing.Point(4, 22);
            this.tabPageMobilMbn.Name = "tabPageMobilMbn";
            this.tabPageMobilMbn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMobilMbn.Size = new System.Drawing.Size(630, 234);
            this.tabPageMobilMbn.TabIndex = 1;
            this.tabPageMobilMbn.Text = "Telenor MBN";
            this.tabPageMobilMbn.UseVisualStyleBackColor = true;
            // 
            // tabPageMobilTelia
            // 
            this.tabPageMobilTelia.Controls.Add(this.checkBoxIntegrasjonTelia);
            this.tabPageMobilTelia.Controls.Add(this.label4);
            this.tabPageMobilTelia.Controls.Add(this.textBoxPstnMobilPT);
            this.tabPageMobilTelia.Controls.Add(this.label5);
            this.tabPageMobilTelia.Controls.Add(this.textBoxPTQueue);
            this.tabPageMobilTelia.Controls.Add(this.label6);
            this.tabPageMobilTelia.Controls.Add(this.textBoxCallerId);
            this.tabPageMobilTelia.Location = new System.Drawing.Point(4, 22);
            this.tabPageMobilTelia.Name = "tabPageMobilTelia";
            this.tabPageMobilTelia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMobilTelia.Size = new System.Drawing.Size(630, 234);
            this.tabPageMobilTelia.TabIndex = 2;
            this.tabPageMobilTelia.Text = "Telia / Phonero";
            this.tabPageMobilTelia.UseVisualStyleBackColor = true;
            // 
            // tabPageMobilUnifon
            // 
            this.tabPageMobilUnifon.Controls.Add(this.checkBoxIntegrasjonUnifon);
            this.tabPageMobilUnifon.Controls.Add(this.label7);
            this.tabPageMobilUnifon.Controls.Add(this.textBoxUnifonInfo);
            this.tabPageMobilUnifon.Controls.Add(this.label8);
            this.tabPageMobilUnifon.Controls.Add(this.textBoxUnifonQueuelist);
            this.tabPageMobilUnifon.Controls.Add(this.checkBoxUnifonQueueAll);
            this.tabPageMobilUnifon.Location = new System.Drawing.Point(4, 22);
            this.tabPageMobilUnifon.Name = "tabPageMobilUnifon";
            this.tabPageMobilUnifon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMobilUnifon.Size = new System.Drawing.Size(630, 234);
            this.tabPageMobilUnifon.TabIndex = 3;
            this.tabPageMobilUnifon.Text = "Unifon";
            this.tabPageMobilUnifon.UseVisualStyleBackColor = true;
            // 
            // tabPageMobilTalkmore
            // 
            this.tabPageMobilTalkmore.Controls.Add(this.checkBoxIntegrasjonTalkmore);
            this.tabPageMobilTalkmore.Controls.Add(this.label9);
            this.tabPageMobilTalkmore.Controls.Add(this.textBoxOppslagsvinduSekunderTalkmore);
            this.tabPageMobilTalkmore.Location = new System.Drawing.Point(4, 22);
            this.tabPageMobilTalkmore.Name = "tabPageMobilTalkmore";
            this.tabPageMobilTalkmore.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMobilTalkmore.Size = new System.Drawing.Size(630, 234);
            this.tabPageMobilTalkmore.TabIndex = 4;
            this.tabPageMobilTalkmore.Text = "Talkmore";
            this.tabPageMobilTalkmore.UseVisualStyleBackColor = true;
            // 
            // checkBoxIntegrasjonIngen
            // 
            this.checkBoxIntegrasjonIngen.AutoSize = true;
            this.checkBoxIntegrasjonIngen.Location = new System.Drawing.Point(12, 12);
            this.checkBoxIntegrasjonIngen.Name = "checkBoxIntegrasjonIngen";
            this.checkBoxIntegrasjonIngen.Size = new System.Drawing.Size(150, 17);
            this.checkBoxIntegrasjonIngen.TabIndex = 0;
            this.checkBoxIntegrasjonIngen.Text = "Uten mobilintegrasjon";
            this.checkBoxIntegrasjonIngen.UseVisualStyleBackColor = true;
            // 
            // checkBoxIntegrasjonMbn
            // 
            this.checkBoxIntegrasjonMbn.AutoSize = true;
            this.checkBoxIntegrasjonMbn.Location = new System.Drawing.Point(12, 12);
            this.checkBoxIntegrasjonMbn.Name = "checkBoxIntegrasjonMbn";
            this.checkBoxIntegrasjonMbn.Size = new System.Drawing.Size(168, 17);
            this.checkBoxIntegrasjonMbn.TabIndex = 0;
            this.checkBoxIntegrasjonMbn.Text = "Aktiver mobilintegrasjon";
            this.checkBoxIntegrasjonMbn.UseVisualStyleBackColor = true;
            // 
            // checkBoxMittMbnAutomatisk
            // 
            this.checkBoxMittMbnAutomatisk.AutoSize = true;
            this.checkBoxMittMbnAutomatisk.Location = new System.Drawing.Point(12, 38);
            this.checkBoxMittMbnAutomatisk.Name = "checkBoxMittMbnAutomatisk";
            this.checkBoxMittMbnAutomatisk.Size = new System.Drawing.Size(210, 17);
            this.checkBoxMittMbnAutomatisk.TabIndex = 1;
            this.checkBoxMittMbnAutomatisk.Text = "Automatisk oppslag fra Mitt MBN";
            this.checkBoxMittMbnAutomatisk.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Oppslagsvindu (sekunder):";
            // 
            // textBoxOppslagsvinduSekunderTelenor
            // 
            this.textBoxOppslagsvinduSekunderTelenor.Location = new System.Drawing.Point(200, 64);
            this.textBoxOppslagsvinduSekunderTelenor.Name = "textBoxOppslagsvinduSekunderTelenor";
            this.textBoxOppslagsvinduSekunderTelenor.Size = new System.Drawing.Size(60, 20);
            this.textBoxOppslagsvinduSekunderTelenor.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(238, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Kønumre (prefiks-kønavn, en per linje):";
            // 
            // textBoxMbnQueue
            // 
            this.textBoxMbnQueue.Location = new System.Drawing.Point(240, 92);
            this.textBoxMbnQueue.Multiline = true;
            this.textBoxMbnQueue.Name = "textBoxMbnQueue";
            this.textBoxMbnQueue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMbnQueue.Size = new System.Drawing.Size(300, 90);
            this.textBoxMbnQueue.TabIndex = 5;
            this.textBoxMbnQueue.Leave += new System.EventHandler(this.textBox8_Leave);
            // 
            // labelMittMbn
            // 
            this.labelMittMbn.AutoSize = true;
            this.labelMittMbn.Location = new System.Drawing.Point(12, 196);
            this.labelMittMbn.Name = "labelMittMbn";
            this.labelMittMbn.Size = new System.Drawing.Size(300, 13);
            this.labelMittMbn.TabIndex = 6;
            this.labelMittMbn.Text = "";
            // 
            // checkBoxIntegrasjonTelia
            // 
            this.checkBoxIntegrasjonTelia.AutoSize = true;
            this.checkBoxIntegrasjonTelia.Location = new System.Drawing.Point(12, 12);
            this.checkBoxIntegrasjonTelia.Name = "checkBoxIntegrasjonTelia";
            this.checkBoxIntegrasjonTelia.Size = new System.Drawing.Size(168, 17);
            this.checkBoxIntegrasjonTelia.TabIndex = 0;
            this.checkBoxIntegrasjonTelia.Text = "Aktiver mobilintegrasjon";
            this.checkBoxIntegrasjonTelia.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(142, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Mobilnummer (8 siffer):";
            // 
            // textBoxPstnMobilPT
            // 
            this.textBoxPstnMobilPT.Location = new System.Drawing.Point(200, 38);
            this.textBoxPstnMobilPT.Name = "textBoxPstnMobilPT";
            this.textBoxPstnMobilPT.Size = new System.Drawing.Size(120, 20);
            this.textBoxPstnMobilPT.TabIndex = 2;
            this.textBoxPstnMobilPT.TextChanged += new System.EventHandler(this.textBoxPstnMobilPT_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(238, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Kønumre (prefiks-kønavn, en per linje):";
            // 
            // textBoxPTQueue
            // 
            this.textBoxPTQueue.Location = new System.Drawing.Point(240, 66);
            this.textBoxPTQueue.Multiline = true;
            this.textBoxPTQueue.Name = "textBoxPTQueue";
            this.textBoxPTQueue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxPTQueue.Size = new System.Drawing.Size(300, 90);
            this.textBoxPTQueue.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(178, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Nummervisning ved oppringing:";
            // 
            // textBoxCallerId
            // 
            this.textBoxCallerId.Location = new System.Drawing.Point(200, 164);
            this.textBoxCallerId.Name = "textBoxCallerId";
            this.textBoxCallerId.Size = new System.Drawing.Size(120, 20);
            this.textBoxCallerId.TabIndex = 6;
            // 
            // checkBoxIntegrasjonUnifon
            // 
            this.checkBoxIntegrasjonUnifon.AutoSize = true;
            this.checkBoxIntegrasjonUnifon.Location = new System.Drawing.Point(12, 12);
            this.checkBoxIntegrasjonUnifon.Name = "checkBoxIntegrasjonUnifon";
            this.checkBoxIntegrasjonUnifon.Size = new System.Drawing.Size(168, 17);
            this.checkBoxIntegrasjonUnifon.TabIndex = 0;
            this.checkBoxIntegrasjonUnifon.Text = "Aktiver mobilintegrasjon";
            this.checkBoxIntegrasjonUnifon.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Bruker:";
            // 
            // textBoxUnifonInfo
            // 
            this.textBoxUnifonInfo.Location = new System.Drawing.Point(200, 38);
            this.textBoxUnifonInfo.Multiline = true;
            this.textBoxUnifonInfo.Name = "textBoxUnifonInfo";
            this.textBoxUnifonInfo.ReadOnly = true;
            this.textBoxUnifonInfo.Size = new System.Drawing.Size(300, 50);
            this.textBoxUnifonInfo.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(124, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Køer (en per linje):";
            // 
            // textBoxUnifonQueuelist
            // 
            this.textBoxUnifonQueuelist.Location = new System.Drawing.Point(200, 96);
            this.textBoxUnifonQueuelist.Multiline = true;
            this.textBoxUnifonQueuelist.Name = "textBoxUnifonQueuelist";
            this.textBoxUnifonQueuelist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxUnifonQueuelist.Size = new System.Drawing.Size(300, 90);
            this.textBoxUnifonQueuelist.TabIndex = 4;
            // 
            // checkBoxUnifonQueueAll
            // 
            this.checkBoxUnifonQueueAll.AutoSize = true;
            this.checkBoxUnifonQueueAll.Location = new System.Drawing.Point(12, 194);
            this.checkBoxUnifonQueueAll.Name = "checkBoxUnifonQueueAll";
            this.checkBoxUnifonQueueAll.Size = new System.Drawing.Size(78, 17);
            this.checkBoxUnifonQueueAll.TabIndex = 5;
            this.checkBoxUnifonQueueAll.Text = "Alle køer";
            this.checkBoxUnifonQueueAll.UseVisualStyleBackColor = true;
            // 
            // checkBoxIntegrasjonTalkmore
            // 
            this.checkBoxIntegrasjonTalkmore.AutoSize = true;
            this.checkBoxIntegrasjonTalkmore.Location = new System.Drawing.Point(12, 12);
            this.checkBoxIntegrasjonTalkmore.Name = "checkBoxIntegrasjonTalkmore";
            this.checkBoxIntegrasjonTalkmore.Size = new System.Drawing.Size(168, 17);
            this.checkBoxIntegrasjonTalkmore.TabIndex = 0;
            this.checkBoxIntegrasjonTalkmore.Text = "Aktiver mobilintegrasjon";
            this.checkBoxIntegrasjonTalkmore.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(154, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Oppslagsvindu (sekunder):";
            // 
            // textBoxOppslagsvinduSekunderTalkmore
            // 
            this.textBoxOppslagsvinduSekunderTalkmore.Location = new System.Drawing.Point(200, 38);
            this.textBoxOppslagsvinduSekunderTalkmore.Name = "textBoxOppslagsvinduSekunderTalkmore";
            this.textBoxOppslagsvinduSekunderTalkmore.Size = new System.Drawing.Size(60, 20);
            this.textBoxOppslagsvinduSekunderTalkmore.TabIndex = 2;
            // 
            // checkBoxAktiverBluetooth
            // 
            this.checkBoxAktiverBluetooth.AutoSize = true;
            this.checkBoxAktiverBluetooth.Location = new System.Drawing.Point(12, 316);
            this.checkBoxAktiverBluetooth.Name = "checkBoxAktiverBluetooth";
            this.checkBoxAktiverBluetooth.Size = new System.Drawing.Size(126, 17);
            this.checkBoxAktiverBluetooth.TabIndex = 3;
            this.checkBoxAktiverBluetooth.Text = "Aktiver Bluetooth";
            this.checkBoxAktiverBluetooth.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 345);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(148, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Mobilnummer (Bluetooth):";
            // 
            // textBoxPstnMobilBT
            // 
            this.textBoxPstnMobilBT.Location = new System.Drawing.Point(200, 342);
            this.textBoxPstnMobilBT.Name = "textBoxPstnMobilBT";
            this.textBoxPstnMobilBT.Size = new System.Drawing.Size(120, 20);
            this.textBoxPstnMobilBT.TabIndex = 5;
            this.textBoxPstnMobilBT.TextChanged += new System.EventHandler(this.textBoxPstnMobilBT_TextChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label49.ForeColor = System.Drawing.Color.Blue;
            this.label49.Location = new System.Drawing.Point(12, 378);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(144, 13);
            this.label49.TabIndex = 6;
            this.label49.Text = "Les mer på supportsidene";
            this.label49.Click += new System.EventHandler(this.label49_Click);
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(12, 12);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(264, 17);
            this.checkBox7.TabIndex = 0;
            this.checkBox7.Text = "Aktiver hurtigtast for klikk for å ringe";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBoxBekreftC2C
            // 
            this.checkBoxBekreftC2C.AutoSize = true;
            this.checkBoxBekreftC2C.Location = new System.Drawing.Point(12, 38);
            this.checkBoxBekreftC2C.Name = "checkBoxBekreftC2C";
            this.checkBoxBekreftC2C.Size = new System.Drawing.Size(156, 17);
            this.checkBoxBekreftC2C.TabIndex = 1;
            this.checkBoxBekreftC2C.Text = "Bekreft før oppringing";
            this.checkBoxBekreftC2C.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 67);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Hurtigtast:";
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "CTRL",
            "ALT",
            "SHIFT"});
            this.comboBox2.Location = new System.Drawing.Point(200, 64);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(80, 21);
            this.comboBox2.TabIndex = 3;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "F1",
            "F2",
            "F3",
            "F4",
            "F5",
            "F6",
            "F7",
            "F8",
            "F9",
            "F10",
            "F11",
            "F12"});
            this.comboBox1.Location = new System.Drawing.Point(290, 64);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(80, 21);
            this.comboBox1.TabIndex = 4;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(380, 63);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "Test tast";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 100);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Ring med:";
            // 
            // radioButtonC2Cmobil
            // 
            this.radioButtonC2Cmobil.AutoSize = true;
            this.radioButtonC2Cmobil.Location = new System.Drawing.Point(200, 98);
            this.radioButtonC2Cmobil.Name = "radioButtonC2Cmobil";
            this.radioButtonC2Cmobil.Size = new System.Drawing.Size(54, 17);
            this.radioButtonC2Cmobil.TabIndex = 7;
            this.radioButtonC2Cmobil.TabStop = true;
            this.radioButtonC2Cmobil.Text = "Mobil";
            this.radioButtonC2Cmobil.UseVisualStyleBackColor = true;
            // 
            // radioButtonC2Cskype
            // 
            this.radioButtonC2Cskype.AutoSize = true;
            this.radioButtonC2Cskype.Location = new System.Drawing.Point(200, 121);
            this.radioButtonC2Cskype.Name = "radioButtonC2Cskype";
            this.radioButtonC2Cskype.Size = new System.Drawing.Size(132, 17);
            this.radioButtonC2Cskype.TabIndex = 8;
            this.radioButtonC2Cskype.TabStop = true;
            this.radioButtonC2Cskype.Text = "Skype for Business";
            this.radioButtonC2Cskype.UseVisualStyleBackColor = true;
            // 
            // radioButtonC2cTeams
            // 
            this.radioButtonC2cTeams.AutoSize = true;
            this.radioButtonC2cTeams.Location = new System.Drawing.Point(200, 144);
            this.radioButtonC2cTeams.Name = "radioButtonC2cTeams";
            this.radioButtonC2cTeams.Size = new System.Drawing.Size(54, 17);
            this.radioButtonC2cTeams.TabIndex = 9;
            this.radioButtonC2cTeams.TabStop = true;
            this.radioButtonC2cTeams.Text = "Teams";
            this.radioButtonC2cTeams.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(12, 176);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(180, 23);
            this.button4.TabIndex = 10;
            this.button4.Text = "Registrer tel:-protokoll";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label46.ForeColor = System.Drawing.Color.Blue;
            this.label46.Location = new System.Drawing.Point(12, 212);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(162, 13);
            this.label46.TabIndex = 11;
            this.label46.Text = "Hjelp til klikk for å ringe";
            this.label46.Click += new System.EventHandler(this.label46_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPageCrmIngen);
            this.tabControl2.Controls.Add(this.tabPageCrmWeb);
            this.tabControl2.Controls.Add(this.tabPageCrmSo);
            this.tabControl2.Controls.Add(this.tabPageCrmSoOnline);
            this.tabControl2.Controls.Add(this.tabPageCrmDynamics);
            this.tabControl2.Controls.Add(this.tabPageCrmLime);
            this.tabControl2.Controls.Add(this.tabPageCrmHubSpot);
            this.tabControl2.Controls.Add(this.tabPageCrmZendesk);
            this.tabControl2.Controls.Add(this.tabPageCrmZendeskServer);
            this.tabControl2.Controls.Add(this.tabPageCrmSalesforce);
            this.tabControl2.Location = new System.Drawing.Point(6, 6);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(638, 340);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPageCrmIngen
            // 
            this.tabPageCrmIngen.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmIngen.Name = "tabPageCrmIngen";
            this.tabPageCrmIngen.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmIngen.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmIngen.TabIndex = 0;
            this.tabPageCrmIngen.Text = "Ingen";
            this.tabPageCrmIngen.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmWeb
            // 
            this.tabPageCrmWeb.Controls.Add(this.label13);
            this.tabPageCrmWeb.Controls.Add(this.textBox19);
            this.tabPageCrmWeb.Controls.Add(this.checkBoxCrmFjernPluss47);
            this.tabPageCrmWeb.Controls.Add(this.checkBoxCrmFjernPlussUtland);
            this.tabPageCrmWeb.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmWeb.Name = "tabPageCrmWeb";
            this.tabPageCrmWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmWeb.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmWeb.TabIndex = 1;
            this.tabPageCrmWeb.Text = "Web-URL";
            this.tabPageCrmWeb.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmSo
            // 
            this.tabPageCrmSo.Controls.Add(this.label14);
            this.tabPageCrmSo.Controls.Add(this.textBox3);
            this.tabPageCrmSo.Controls.Add(this.label15);
            this.tabPageCrmSo.Controls.Add(this.textBox15);
            this.tabPageCrmSo.Controls.Add(this.label16);
            this.tabPageCrmSo.Controls.Add(this.textBox13);
            this.tabPageCrmSo.Controls.Add(this.label17);
            this.tabPageCrmSo.Controls.Add(this.textBox14);
            this.tabPageCrmSo.Controls.Add(this.checkBox22);
            this.tabPageCrmSo.Controls.Add(this.checkBox16);
            this.tabPageCrmSo.Controls.Add(this.checkBox19);
            this.tabPageCrmSo.Controls.Add(this.radioButton4);
            this.tabPageCrmSo.Controls.Add(this.groupBox3);
            this.tabPageCrmSo.Controls.Add(this.label18);
            this.tabPageCrmSo.Controls.Add(this.comboBoxSoOpWebUrlAktiv);
            this.tabPageCrmSo.Controls.Add(this.textBoxSoOpWebUrl);
            this.tabPageCrmSo.Controls.Add(this.label19);
            this.tabPageCrmSo.Controls.Add(this.comboBoxSolcrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmSo.Controls.Add(this.label82);
            this.tabPageCrmSo.Controls.Add(this.label83);
            this.tabPageCrmSo.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmSo.Name = "tabPageCrmSo";
            this.tabPageCrmSo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmSo.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmSo.TabIndex = 2;
            this.tabPageCrmSo.Text = "SuperOffice";
            this.tabPageCrmSo.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmSoOnline
            // 
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox17);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox23);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox26);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox21);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox18);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox24);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox25);
            this.tabPageCrmSoOnline.Controls.Add(this.checkBox20);
            this.tabPageCrmSoOnline.Controls.Add(this.label20);
            this.tabPageCrmSoOnline.Controls.Add(this.comboBoxUt);
            this.tabPageCrmSoOnline.Controls.Add(this.label21);
            this.tabPageCrmSoOnline.Controls.Add(this.comboBoxInn);
            this.tabPageCrmSoOnline.Controls.Add(this.label22);
            this.tabPageCrmSoOnline.Controls.Add(this.comboBoxSoWebUrlAktiv);
            this.tabPageCrmSoOnline.Controls.Add(this.textBoxSoWebUrl);
            this.tabPageCrmSoOnline.Controls.Add(this.label23);
            this.tabPageCrmSoOnline.Controls.Add(this.comboBoxSoocrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmSoOnline.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmSoOnline.Name = "tabPageCrmSoOnline";
            this.tabPageCrmSoOnline.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmSoOnline.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmSoOnline.TabIndex = 3;
            this.tabPageCrmSoOnline.Text = "SuperOffice Online";
            this.tabPageCrmSoOnline.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmDynamics
            // 
            this.tabPageCrmDynamics.Controls.Add(this.label25);
            this.tabPageCrmDynamics.Controls.Add(this.textBoxDynamicsBrukernavn);
            this.tabPageCrmDynamics.Controls.Add(this.label26);
            this.tabPageCrmDynamics.Controls.Add(this.textBoxDynamicsPassord);
            this.tabPageCrmDynamics.Controls.Add(this.label27);
            this.tabPageCrmDynamics.Controls.Add(this.textBoxDynamicsUserMail);
            this.tabPageCrmDynamics.Controls.Add(this.label28);
            this.tabPageCrmDynamics.Controls.Add(this.textBoxDynamicsAppId);
            this.tabPageCrmDynamics.Controls.Add(this.label29);
            this.tabPageCrmDynamics.Controls.Add(this.textBoxDynamicsTenant);
            this.tabPageCrmDynamics.Controls.Add(this.label30);
            this.tabPageCrmDynamics.Controls.Add(this.textBoxDynamicsOrganizationUri);
            this.tabPageCrmDynamics.Controls.Add(this.label31);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynamicsKontaktkort);
            this.tabPageCrmDynamics.Controls.Add(this.label32);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmDynamics.Controls.Add(this.label33);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynamicsHistorikkInn);
            this.tabPageCrmDynamics.Controls.Add(this.label34);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynamicsHistorikkUt);
            this.tabPageCrmDynamics.Controls.Add(this.label35);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynamicsTimeforing);
            this.tabPageCrmDynamics.Controls.Add(this.label36);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynamicsSak);
            this.tabPageCrmDynamics.Controls.Add(this.label37);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynFasttlf);
            this.tabPageCrmDynamics.Controls.Add(this.label38);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynMobtlf);
            this.tabPageCrmDynamics.Controls.Add(this.label39);
            this.tabPageCrmDynamics.Controls.Add(this.comboBoxDynLandskode);
            this.tabPageCrmDynamics.Controls.Add(this.checkBoxDynamicsLoggFirma);
            this.tabPageCrmDynamics.Controls.Add(this.checkBoxDynamicsHistorikkAapne);
            this.tabPageCrmDynamics.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmDynamics.Name = "tabPageCrmDynamics";
            this.tabPageCrmDynamics.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmDynamics.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmDynamics.TabIndex = 4;
            this.tabPageCrmDynamics.Text = "Dynamics 365";
            this.tabPageCrmDynamics.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmLime
            // 
            this.tabPageCrmLime.Controls.Add(this.label40);
            this.tabPageCrmLime.Controls.Add(this.textBoxLimeApi);
            this.tabPageCrmLime.Controls.Add(this.label41);
            this.tabPageCrmLime.Controls.Add(this.textBoxLimeKey);
            this.tabPageCrmLime.Controls.Add(this.label42);
            this.tabPageCrmLime.Controls.Add(this.textBoxLimeClient);
            this.tabPageCrmLime.Controls.Add(this.label43);
            this.tabPageCrmLime.Controls.Add(this.textBoxLimeUsername);
            this.tabPageCrmLime.Controls.Add(this.label44);
            this.tabPageCrmLime.Controls.Add(this.comboBoxLimecrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmLime.Controls.Add(this.checkBox15);
            this.tabPageCrmLime.Controls.Add(this.label45);
            this.tabPageCrmLime.Controls.Add(this.comboBoxLimeHistorikkInn);
            this.tabPageCrmLime.Controls.Add(this.label47);
            this.tabPageCrmLime.Controls.Add(this.comboBoxLimeHistorikkUt);
            this.tabPageCrmLime.Controls.Add(this.label48);
            this.tabPageCrmLime.Controls.Add(this.comboBoxLimeFasttlf);
            this.tabPageCrmLime.Controls.Add(this.label50);
            this.tabPageCrmLime.Controls.Add(this.comboBoxLimeMobtlf);
            this.tabPageCrmLime.Controls.Add(this.label51);
            this.tabPageCrmLime.Controls.Add(this.comboBoxLimeLandskode);
            this.tabPageCrmLime.Controls.Add(this.checkBoxLimePersonMobil);
            this.tabPageCrmLime.Controls.Add(this.checkBoxLimePersonFast);
            this.tabPageCrmLime.Controls.Add(this.checkBoxLimeFirmaMobil);
            this.tabPageCrmLime.Controls.Add(this.checkBoxLimeFirmaFast);
            this.tabPageCrmLime.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmLime.Name = "tabPageCrmLime";
            this.tabPageCrmLime.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmLime.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmLime.TabIndex = 5;
            this.tabPageCrmLime.Text = "Lime";
            this.tabPageCrmLime.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmHubSpot
            // 
            this.tabPageCrmHubSpot.Controls.Add(this.label52);
            this.tabPageCrmHubSpot.Controls.Add(this.comboBoxHSSamtalePerson);
            this.tabPageCrmHubSpot.Controls.Add(this.label53);
            this.tabPageCrmHubSpot.Controls.Add(this.comboBoxHShistorikkInn);
            this.tabPageCrmHubSpot.Controls.Add(this.label54);
            this.tabPageCrmHubSpot.Controls.Add(this.comboBoxHShistorikkUt);
            this.tabPageCrmHubSpot.Controls.Add(this.label55);
            this.tabPageCrmHubSpot.Controls.Add(this.comboBoxHScrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmHubSpot.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmHubSpot.Name = "tabPageCrmHubSpot";
            this.tabPageCrmHubSpot.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmHubSpot.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmHubSpot.TabIndex = 6;
            this.tabPageCrmHubSpot.Text = "HubSpot";
            this.tabPageCrmHubSpot.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmZendesk
            // 
            this.tabPageCrmZendesk.Controls.Add(this.label56);
            this.tabPageCrmZendesk.Controls.Add(this.textBoxZendeskServiceUri);
            this.tabPageCrmZendesk.Controls.Add(this.label57);
            this.tabPageCrmZendesk.Controls.Add(this.comboBoxZendeskServiceSamtalePerson);
            this.tabPageCrmZendesk.Controls.Add(this.label58);
            this.tabPageCrmZendesk.Controls.Add(this.comboBoxZendeskServiceHistorikkInn);
            this.tabPageCrmZendesk.Controls.Add(this.label59);
            this.tabPageCrmZendesk.Controls.Add(this.comboBoxZendeskServiceHistorikkUt);
            this.tabPageCrmZendesk.Controls.Add(this.label60);
            this.tabPageCrmZendesk.Controls.Add(this.comboBoxZendeskSak);
            this.tabPageCrmZendesk.Controls.Add(this.label61);
            this.tabPageCrmZendesk.Controls.Add(this.comboBoxZDcrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmZendesk.Controls.Add(this.checkBoxZdTicket);
            this.tabPageCrmZendesk.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmZendesk.Name = "tabPageCrmZendesk";
            this.tabPageCrmZendesk.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmZendesk.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmZendesk.TabIndex = 7;
            this.tabPageCrmZendesk.Text = "Zendesk";
            this.tabPageCrmZendesk.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmZendeskServer
            // 
            this.tabPageCrmZendeskServer.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmZendeskServer.Name = "tabPageCrmZendeskServer";
            this.tabPageCrmZendeskServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmZendeskServer.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmZendeskServer.TabIndex = 8;
            this.tabPageCrmZendeskServer.Text = "Zendesk server";
            this.tabPageCrmZendeskServer.UseVisualStyleBackColor = true;
            // 
            // tabPageCrmSalesforce
            // 
            this.tabPageCrmSalesforce.Controls.Add(this.label62);
            this.tabPageCrmSalesforce.Controls.Add(this.textBoxSalesforceUri);
            this.tabPageCrmSalesforce.Controls.Add(this.label63);
            this.tabPageCrmSalesforce.Controls.Add(this.comboBoxSalesforceSamtalePerson);
            this.tabPageCrmSalesforce.Controls.Add(this.label64);
            this.tabPageCrmSalesforce.Controls.Add(this.comboBoxSalesforceHistorikkInn);
            this.tabPageCrmSalesforce.Controls.Add(this.label65);
            this.tabPageCrmSalesforce.Controls.Add(this.comboBoxSalesforceHistorikkUt);
            this.tabPageCrmSalesforce.Controls.Add(this.label66);
            this.tabPageCrmSalesforce.Controls.Add(this.comboBoxSFcrmIgnorerLikePersonFirmaTreff);
            this.tabPageCrmSalesforce.Location = new System.Drawing.Point(4, 22);
            this.tabPageCrmSalesforce.Name = "tabPageCrmSalesforce";
            this.tabPageCrmSalesforce.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrmSalesforce.Size = new System.Drawing.Size(630, 314);
            this.tabPageCrmSalesforce.TabIndex = 9;
            this.tabPageCrmSalesforce.Text = "Salesforce";
            this.tabPageCrmSalesforce.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton3u);
            this.groupBox1.Controls.Add(this.radioButton5u);
            this.groupBox1.Controls.Add(this.radioButton7u);
            this.groupBox1.Location = new System.Drawing.Point(6, 352);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 92);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Oppslag ved utgående samtale";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton3i);
            this.groupBox2.Controls.Add(this.radioButton5i);
            this.groupBox2.Controls.Add(this.radioButton7i);
            this.groupBox2.Location = new System.Drawing.Point(328, 352);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(316, 92);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.Text = "Oppslag ved innkommende samtale";
            // 
            // radioButton3u
            // 
            this.radioButton3u.AutoSize = true;
            this.radioButton3u.Location = new System.Drawing.Point(10, 20);
            this.radioButton3u.Name = "radioButton3u";
            this.radioButton3u.Size = new System.Drawing.Size(174, 17);
            this.radioButton3u.TabIndex = 0;
            this.radioButton3u.TabStop = true;
            this.radioButton3u.Text = "Automatisk ved oppringing";
            this.radioButton3u.UseVisualStyleBackColor = true;
            // 
            // radioButton5u
            // 
            this.radioButton5u.AutoSize = true;
            this.radioButton5u.Location = new System.Drawing.Point(10, 43);
            this.radioButton5u.Name = "radioButton5u";
            this.radioButton5u.Size = new System.Drawing.Size(150, 17);
            this.radioButton5u.TabIndex = 1;
            this.radioButton5u.TabStop = true;
            this.radioButton5u.Text = "Når samtalen besvares";
            this.radioButton5u.UseVisualStyleBackColor = true;
            // 
            // radioButton7u
            // 
            this.radioButton7u.AutoSize = true;
            this.radioButton7u.Location = new System.Drawing.Point(10, 66);
            this.radioButton7u.Name = "radioButton7u";
            this.radioButton7u.Size = new System.Drawing.Size(180, 17);
            this.radioButton7u.TabIndex = 2;
            this.radioButton7u.TabStop = true;
            this.radioButton7u.Text = "Manuelt fra samtalevinduet";
            this.radioButton7u.UseVisualStyleBackColor = true;
            // 
            // radioButton3i
            // 
            this.radioButton3i.AutoSize = true;
            this.radioButton3i.Location = new System.Drawing.Point(10, 20);
            this.radioButton3i.Name = "radioButton3i";
            this.radioButton3i.Size = new System.Drawing.Size(174, 17);
            this.radioButton3i.TabIndex = 0;
            this.radioButton3i.TabStop = true;
            this.radioButton3i.Text = "Automatisk ved oppringing";
            this.radioButton3i.UseVisualStyleBackColor = true;
            // 
            // radioButton5i
            // 
            this.radioButton5i.AutoSize = true;
            this.radioButton5i.Location = new System.Drawing.Point(10, 43);
            this.radioButton5i.Name = "radioButton5i";
            this.radioButton5i.Size = new System.Drawing.Size(150, 17);
            this.radioButton5i.TabIndex = 1;
            this.radioButton5i.TabStop = true;
            this.radioButton5i.Text = "Når samtalen besvares";
            this.radioButton5i.UseVisualStyleBackColor = true;
            // 
            // radioButton7i
            // 
            this.radioButton7i.AutoSize = true;
            this.radioButton7i.Location = new System.Drawing.Point(10, 66);
            this.radioButton7i.Name = "radioButton7i";
            this.radioButton7i.Size = new System.Drawing.Size(180, 17);
            this.radioButton7i.TabIndex = 2;
            this.radioButton7i.TabStop = true;
            this.radioButton7i.Text = "Manuelt fra samtalevinduet";
            this.radioButton7i.UseVisualStyleBackColor = true;
            // 
            // labelCrmOppslagBestill
            // 
            this.labelCrmOppslagBestill.AutoSize = true;
            this.labelCrmOppslagBestill.ForeColor = System.Drawing.Color.Red;
            this.labelCrmOppslagBestill.Location = new System.Drawing.Point(6, 452);
            this.labelCrmOppslagBestill.Name = "labelCrmOppslagBestill";
            this.labelCrmOppslagBestill.Size = new System.Drawing.Size(400, 13);
            this.labelCrmOppslagBestill.TabIndex = 3;
            this.labelCrmOppslagBestill.Text = "CRM-oppslag er ikke med i lisensen. Kontakt forhandleren for å bestille.";
            this.labelCrmOppslagBestill.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(148, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Web-adresse for oppslag:";
            // 
            // textBox19
            // 
            this.textBox19.Location = new System.Drawing.Point(160, 12);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(450, 20);
            this.textBox19.TabIndex = 1;
            // 
            // checkBoxCrmFjernPluss47
            // 
            this.checkBoxCrmFjernPluss47.AutoSize = true;
            this.checkBoxCrmFjernPluss47.Location = new System.Drawing.Point(12, 40);
            this.checkBoxCrmFjernPluss47.Name = "checkBoxCrmFjernPluss47";
            this.checkBoxCrmFjernPluss47.Size = new System.Drawing.Size(156, 17);
            this.checkBoxCrmFjernPluss47.TabIndex = 2;
            this.checkBoxCrmFjernPluss47.Text = "Fjern +47 fra nummeret";
            this.checkBoxCrmFjernPluss47.UseVisualStyleBackColor = true;
            // 
            // checkBoxCrmFjernPlussUtland
            // 
            this.checkBoxCrmFjernPlussUtland.AutoSize = true;
            this.checkBoxCrmFjernPlussUtland.Location = new System.Drawing.Point(12, 63);
            this.checkBoxCrmFjernPlussUtland.Name = "checkBoxCrmFjernPlussUtland";
            this.checkBoxCrmFjernPlussUtland.Size = new System.Drawing.Size(198, 17);
            this.checkBoxCrmFjernPlussUtland.TabIndex = 3;
            this.checkBoxCrmFjernPlussUtland.Text = "Fjern + fra utenlandske numre";
            this.checkBoxCrmFjernPlussUtland.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Web-adresse:";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(160, 12);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(450, 20);
            this.textBox3.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 42);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "NetServer-adresse:";
            // 
            // textBox15
            // 
            this.textBox15.Location = new System.Drawing.Point(160, 39);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(450, 20);
            this.textBox15.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 69);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Brukernavn:";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(160, 66);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(160, 20);
            this.textBox13.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 96);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Passord:";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(160, 93);
            this.textBox14.Name = "textBox14";
            this.textBox14.PasswordChar = '*';
            this.textBox14.Size = new System.Drawing.Size(160, 20);
            this.textBox14.TabIndex = 7;
            // 
            // checkBox22
            // 
            this.checkBox22.AutoSize = true;
            this.checkBox22.Location = new System.Drawing.Point(12, 120);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(228, 17);
            this.checkBox22.TabIndex = 8;
            this.checkBox22.Text = "Windows-pålogging (single sign-on)";
            this.checkBox22.UseVisualStyleBackColor = true;
            this.checkBox22.CheckedChanged += new System.EventHandler(this.checkBox22_CheckedChanged);
            // 
            // checkBox16
            // 
            this.checkBox16.AutoSize = true;
            this.checkBox16.Location = new System.Drawing.Point(12, 143);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(168, 17);
            this.checkBox16.TabIndex = 9;
            this.checkBox16.Text = "Opprett ny samtale i CRM";
            this.checkBox16.UseVisualStyleBackColor = true;
            // 
            // checkBox19
            // 
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(12, 166);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(156, 17);
            this.checkBox19.TabIndex = 10;
            this.checkBox19.Text = "Hent firma ved oppslag";
            this.checkBox19.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(12, 189);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(78, 17);
            this.radioButton4.TabIndex = 11;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Webklient";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton6);
            this.groupBox3.Controls.Add(this.radioButton5);
            this.groupBox3.Location = new System.Drawing.Point(340, 66);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(270, 70);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.Text = "Åpne kundekort i";
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(10, 20);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(108, 17);
            this.radioButton6.TabIndex = 0;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "Windows-klient";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(10, 43);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(42, 17);
            this.radioButton5.TabIndex = 1;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Web";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 217);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(82, 13);
            this.label18.TabIndex = 13;
            this.label18.Text = "Åpne web-URL:";
            // 
            // comboBoxSoOpWebUrlAktiv
            // 
            this.comboBoxSoOpWebUrlAktiv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoOpWebUrlAktiv.FormattingEnabled = true;
            this.comboBoxSoOpWebUrlAktiv.Items.AddRange(new object[] {
            "Nei",
            "Ved treff i CRM",
            "Alltid"});
            this.comboBoxSoOpWebUrlAktiv.Location = new System.Drawing.Point(160, 214);
            this.comboBoxSoOpWebUrlAktiv.Name = "comboBoxSoOpWebUrlAktiv";
            this.comboBoxSoOpWebUrlAktiv.Size = new System.Drawing.Size(130, 21);
            this.comboBoxSoOpWebUrlAktiv.TabIndex = 14;
            // 
            // textBoxSoOpWebUrl
            // 
            this.textBoxSoOpWebUrl.Location = new System.Drawing.Point(300, 214);
            this.textBoxSoOpWebUrl.Name = "textBoxSoOpWebUrl";
            this.textBoxSoOpWebUrl.Size = new System.Drawing.Size(310, 20);
            this.textBoxSoOpWebUrl.TabIndex = 15;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 244);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(166, 13);
            this.label19.TabIndex = 16;
            this.label19.Text = "Like person- og firmatreff:";
            // 
            // comboBoxSolcrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(160, 241);
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.Name = "comboBoxSolcrmIgnorerLikePersonFirmaTreff";
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(130, 21);
            this.comboBoxSolcrmIgnorerLikePersonFirmaTreff.TabIndex = 17;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(12, 272);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(400, 13);
            this.label82.TabIndex = 18;
            this.label82.Text = "Endret NetServer-adresse lagres i ZenneLin.exe.config,";
            this.label82.Visible = false;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(12, 289);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(400, 13);
            this.label83.TabIndex = 19;
            this.label83.Text = "og programmet startes på nytt.";
            this.label83.Visible = false;
            // 
            // checkBox17
            // 
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(12, 12);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(108, 17);
            this.checkBox17.TabIndex = 0;
            this.checkBox17.Text = "Åpne firmakort";
            this.checkBox17.UseVisualStyleBackColor = true;
            // 
            // checkBox23
            // 
            this.checkBox23.AutoSize = true;
            this.checkBox23.Location = new System.Drawing.Point(12, 35);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(114, 17);
            this.checkBox23.TabIndex = 1;
            this.checkBox23.Text = "Åpne personkort";
            this.checkBox23.UseVisualStyleBackColor = true;
            // 
            // checkBox26
            // 
            this.checkBox26.AutoSize = true;
            this.checkBox26.Location = new System.Drawing.Point(12, 58);
            this.checkBox26.Name = "checkBox26";
            this.checkBox26.Size = new System.Drawing.Size(90, 17);
            this.checkBox26.TabIndex = 2;
            this.checkBox26.Text = "Vis kontakt";
            this.checkBox26.UseVisualStyleBackColor = true;
            // 
            // checkBox21
            // 
            this.checkBox21.AutoSize = true;
            this.checkBox21.Location = new System.Drawing.Point(12, 81);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(156, 17);
            this.checkBox21.TabIndex = 3;
            this.checkBox21.Text = "Hent firma ved oppslag";
            this.checkBox21.UseVisualStyleBackColor = true;
            // 
            // checkBox18
            // 
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(12, 104);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(168, 17);
            this.checkBox18.TabIndex = 4;
            this.checkBox18.Text = "Opprett ny samtale i CRM";
            this.checkBox18.UseVisualStyleBackColor = true;
            // 
            // checkBox24
            // 
            this.checkBox24.AutoSize = true;
            this.checkBox24.Location = new System.Drawing.Point(320, 12);
            this.checkBox24.Name = "checkBox24";
            this.checkBox24.Size = new System.Drawing.Size(120, 17);
            this.checkBox24.TabIndex = 5;
            this.checkBox24.Text = "Med servicemodul";
            this.checkBox24.UseVisualStyleBackColor = true;
            this.checkBox24.CheckedChanged += new System.EventHandler(this.checkBox24_CheckedChanged);
            // 
            // checkBox25
            // 
            this.checkBox25.AutoSize = true;
            this.checkBox25.Location = new System.Drawing.Point(320, 35);
            this.checkBox25.Name = "checkBox25";
            this.checkBox25.Size = new System.Drawing.Size(144, 17);
            this.checkBox25.TabIndex = 6;
            this.checkBox25.Text = "Åpne firma i service";
            this.checkBox25.UseVisualStyleBackColor = true;
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(320, 58);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(168, 17);
            this.checkBox20.TabIndex = 7;
            this.checkBox20.Text = "Opprett ny sak i service";
            this.checkBox20.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 133);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(166, 13);
            this.label20.TabIndex = 8;
            this.label20.Text = "Aktivitet utgående samtale:";
            // 
            // comboBoxUt
            // 
            this.comboBoxUt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUt.FormattingEnabled = true;
            this.comboBoxUt.Location = new System.Drawing.Point(180, 130);
            this.comboBoxUt.Name = "comboBoxUt";
            this.comboBoxUt.Size = new System.Drawing.Size(200, 21);
            this.comboBoxUt.TabIndex = 9;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 160);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(184, 13);
            this.label21.TabIndex = 10;
            this.label21.Text = "Aktivitet innkommende samtale:";
            // 
            // comboBoxInn
            // 
            this.comboBoxInn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInn.FormattingEnabled = true;
            this.comboBoxInn.Location = new System.Drawing.Point(180, 157);
            this.comboBoxInn.Name = "comboBoxInn";
            this.comboBoxInn.Size = new System.Drawing.Size(200, 21);
            this.comboBoxInn.TabIndex = 11;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 187);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(82, 13);
            this.label22.TabIndex = 12;
            this.label22.Text = "Åpne web-URL:";
            // 
            // comboBoxSoWebUrlAktiv
            // 
            this.comboBoxSoWebUrlAktiv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoWebUrlAktiv.FormattingEnabled = true;
            this.comboBoxSoWebUrlAktiv.Items.AddRange(new object[] {
            "Nei",
            "Ved treff i CRM",
            "Alltid"});
            this.comboBoxSoWebUrlAktiv.Location = new System.Drawing.Point(180, 184);
            this.comboBoxSoWebUrlAktiv.Name = "comboBoxSoWebUrlAktiv";
            this.comboBoxSoWebUrlAktiv.Size = new System.Drawing.Size(130, 21);
            this.comboBoxSoWebUrlAktiv.TabIndex = 13;
            // 
            // textBoxSoWebUrl
            // 
            this.textBoxSoWebUrl.Location = new System.Drawing.Point(320, 184);
            this.textBoxSoWebUrl.Name = "textBoxSoWebUrl";
            this.textBoxSoWebUrl.Size = new System.Drawing.Size(290, 20);
            this.textBoxSoWebUrl.TabIndex = 14;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 214);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(166, 13);
            this.label23.TabIndex = 15;
            this.label23.Text = "Like person- og firmatreff:";
            // 
            // comboBoxSoocrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(180, 211);
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.Name = "comboBoxSoocrmIgnorerLikePersonFirmaTreff";
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(130, 21);
            this.comboBoxSoocrmIgnorerLikePersonFirmaTreff.TabIndex = 16;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 15);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(70, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Brukernavn:";
            // 
            // textBoxDynamicsBrukernavn
            // 
            this.textBoxDynamicsBrukernavn.Location = new System.Drawing.Point(130, 12);
            this.textBoxDynamicsBrukernavn.Name = "textBoxDynamicsBrukernavn";
            this.textBoxDynamicsBrukernavn.Size = new System.Drawing.Size(170, 20);
            this.textBoxDynamicsBrukernavn.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 42);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(52, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "Passord:";
            // 
            // textBoxDynamicsPassord
            // 
            this.textBoxDynamicsPassord.Location = new System.Drawing.Point(130, 39);
            this.textBoxDynamicsPassord.Name = "textBoxDynamicsPassord";
            this.textBoxDynamicsPassord.PasswordChar = '*';
            this.textBoxDynamicsPassord.Size = new System.Drawing.Size(170, 20);
            this.textBoxDynamicsPassord.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 69);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(88, 13);
            this.label27.TabIndex = 4;
            this.label27.Text = "Bruker e-post:";
            // 
            // textBoxDynamicsUserMail
            // 
            this.textBoxDynamicsUserMail.Location = new System.Drawing.Point(130, 66);
            this.textBoxDynamicsUserMail.Name = "textBoxDynamicsUserMail";
            this.textBoxDynamicsUserMail.Size = new System.Drawing.Size(170, 20);
            this.textBoxDynamicsUserMail.TabIndex = 5;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(12, 96);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(46, 13);
            this.label28.TabIndex = 6;
            this.label28.Text = "App-ID:";
            // 
            // textBoxDynamicsAppId
            // 
            this.textBoxDynamicsAppId.Location = new System.Drawing.Point(130, 93);
            this.textBoxDynamicsAppId.Name = "textBoxDynamicsAppId";
            this.textBoxDynamicsAppId.Size = new System.Drawing.Size(170, 20);
            this.textBoxDynamicsAppId.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(12, 123);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(46, 13);
            this.label29.TabIndex = 8;
            this.label29.Text = "Tenant:";
            // 
            // textBoxDynamicsTenant
            // 
            this.textBoxDynamicsTenant.Location = new System.Drawing.Point(130, 120);
            this.textBoxDynamicsTenant.Name = "textBoxDynamicsTenant";
            this.textBoxDynamicsTenant.Size = new System.Drawing.Size(170, 20);
            this.textBoxDynamicsTenant.TabIndex = 9;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(12, 150);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(112, 13);
            this.label30.TabIndex = 10;
            this.label30.Text = "Organisasjons-URI:";
            // 
            // textBoxDynamicsOrganizationUri
            // 
            this.textBoxDynamicsOrganizationUri.Location = new System.Drawing.Point(130, 147);
            this.textBoxDynamicsOrganizationUri.Name = "textBoxDynamicsOrganizationUri";
            this.textBoxDynamicsOrganizationUri.Size = new System.Drawing.Size(170, 20);
            this.textBoxDynamicsOrganizationUri.TabIndex = 11;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 177);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(76, 13);
            this.label31.TabIndex = 12;
            this.label31.Text = "Kontaktkort:";
            // 
            // comboBoxDynamicsKontaktkort
            // 
            this.comboBoxDynamicsKontaktkort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynamicsKontaktkort.FormattingEnabled = true;
            this.comboBoxDynamicsKontaktkort.Items.AddRange(new object[] {
            "Ingen oppslag",
            "Automatisk ved oppringing",
            "Når samtalen besvares",
            "Manuelt"});
            this.comboBoxDynamicsKontaktkort.Location = new System.Drawing.Point(130, 174);
            this.comboBoxDynamicsKontaktkort.Name = "comboBoxDynamicsKontaktkort";
            this.comboBoxDynamicsKontaktkort.Size = new System.Drawing.Size(170, 21);
            this.comboBoxDynamicsKontaktkort.TabIndex = 13;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 204);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(142, 13);
            this.label32.TabIndex = 14;
            this.label32.Text = "Like person/firmatreff:";
            // 
            // comboBoxDynamicscrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(130, 201);
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.Name = "comboBoxDynamicscrmIgnorerLikePersonFirmaTreff";
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(170, 21);
            this.comboBoxDynamicscrmIgnorerLikePersonFirmaTreff.TabIndex = 15;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(316, 15);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(88, 13);
            this.label33.TabIndex = 16;
            this.label33.Text = "Historikk inn:";
            // 
            // comboBoxDynamicsHistorikkInn
            // 
            this.comboBoxDynamicsHistorikkInn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynamicsHistorikkInn.FormattingEnabled = true;
            this.comboBoxDynamicsHistorikkInn.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxDynamicsHistorikkInn.Location = new System.Drawing.Point(430, 12);
            this.comboBoxDynamicsHistorikkInn.Name = "comboBoxDynamicsHistorikkInn";
            this.comboBoxDynamicsHistorikkInn.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynamicsHistorikkInn.TabIndex = 17;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(316, 42);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(82, 13);
            this.label34.TabIndex = 18;
            this.label34.Text = "Historikk ut:";
            // 
            // comboBoxDynamicsHistorikkUt
            // 
            this.comboBoxDynamicsHistorikkUt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynamicsHistorikkUt.FormattingEnabled = true;
            this.comboBoxDynamicsHistorikkUt.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxDynamicsHistorikkUt.Location = new System.Drawing.Point(430, 39);
            this.comboBoxDynamicsHistorikkUt.Name = "comboBoxDynamicsHistorikkUt";
            this.comboBoxDynamicsHistorikkUt.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynamicsHistorikkUt.TabIndex = 19;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(316, 69);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(70, 13);
            this.label35.TabIndex = 20;
            this.label35.Text = "Timeføring:";
            // 
            // comboBoxDynamicsTimeforing
            // 
            this.comboBoxDynamicsTimeforing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynamicsTimeforing.FormattingEnabled = true;
            this.comboBoxDynamicsTimeforing.Items.AddRange(new object[] {
            "Nei",
            "Manuelt",
            "Etter avsluttet samtale"});
            this.comboBoxDynamicsTimeforing.Location = new System.Drawing.Point(430, 66);
            this.comboBoxDynamicsTimeforing.Name = "comboBoxDynamicsTimeforing";
            this.comboBoxDynamicsTimeforing.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynamicsTimeforing.TabIndex = 21;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(316, 96);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(28, 13);
            this.label36.TabIndex = 22;
            this.label36.Text = "Sak:";
            // 
            // comboBoxDynamicsSak
            // 
            this.comboBoxDynamicsSak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynamicsSak.FormattingEnabled = true;
            this.comboBoxDynamicsSak.Items.AddRange(new object[] {
            "Nei",
            "Manuelt",
            "Etter avsluttet samtale"});
            this.comboBoxDynamicsSak.Location = new System.Drawing.Point(430, 93);
            this.comboBoxDynamicsSak.Name = "comboBoxDynamicsSak";
            this.comboBoxDynamicsSak.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynamicsSak.TabIndex = 23;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(316, 123);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(118, 13);
            this.label37.TabIndex = 24;
            this.label37.Text = "Format fasttelefon:";
            // 
            // comboBoxDynFasttlf
            // 
            this.comboBoxDynFasttlf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynFasttlf.FormattingEnabled = true;
            this.comboBoxDynFasttlf.Items.AddRange(new object[] {
            "12345678",
            "12 34 56 78",
            "123 45 678"});
            this.comboBoxDynFasttlf.Location = new System.Drawing.Point(430, 120);
            this.comboBoxDynFasttlf.Name = "comboBoxDynFasttlf";
            this.comboBoxDynFasttlf.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynFasttlf.TabIndex = 25;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(316, 150);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(82, 13);
            this.label38.TabIndex = 26;
            this.label38.Text = "Format mobil:";
            // 
            // comboBoxDynMobtlf
            // 
            this.comboBoxDynMobtlf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynMobtlf.FormattingEnabled = true;
            this.comboBoxDynMobtlf.Items.AddRange(new object[] {
            "12345678",
            "12 34 56 78"});
            this.comboBoxDynMobtlf.Location = new System.Drawing.Point(430, 147);
            this.comboBoxDynMobtlf.Name = "comboBoxDynMobtlf";
            this.comboBoxDynMobtlf.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynMobtlf.TabIndex = 27;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(316, 177);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(64, 13);
            this.label39.TabIndex = 28;
            this.label39.Text = "Landskode:";
            // 
            // comboBoxDynLandskode
            // 
            this.comboBoxDynLandskode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDynLandskode.FormattingEnabled = true;
            this.comboBoxDynLandskode.Items.AddRange(new object[] {
            "Uten landskode",
            "47",
            "47 med mellomrom",
            "+47",
            "+47 med mellomrom"});
            this.comboBoxDynLandskode.Location = new System.Drawing.Point(430, 174);
            this.comboBoxDynLandskode.Name = "comboBoxDynLandskode";
            this.comboBoxDynLandskode.Size = new System.Drawing.Size(180, 21);
            this.comboBoxDynLandskode.TabIndex = 29;
            // 
            // checkBoxDynamicsLoggFirma
            // 
            this.checkBoxDynamicsLoggFirma.AutoSize = true;
            this.checkBoxDynamicsLoggFirma.Location = new System.Drawing.Point(316, 204);
            this.checkBoxDynamicsLoggFirma.Name = "checkBoxDynamicsLoggFirma";
            this.checkBoxDynamicsLoggFirma.Size = new System.Drawing.Size(156, 17);
            this.checkBoxDynamicsLoggFirma.TabIndex = 30;
            this.checkBoxDynamicsLoggFirma.Text = "Logg samtalen på firma";
            this.checkBoxDynamicsLoggFirma.UseVisualStyleBackColor = true;
            // 
            // checkBoxDynamicsHistorikkAapne
            // 
            this.checkBoxDynamicsHistorikkAapne.AutoSize = true;
            this.checkBoxDynamicsHistorikkAapne.Location = new System.Drawing.Point(316, 227);
            this.checkBoxDynamicsHistorikkAapne.Name = "checkBoxDynamicsHistorikkAapne";
            this.checkBoxDynamicsHistorikkAapne.Size = new System.Drawing.Size(108, 17);
            this.checkBoxDynamicsHistorikkAapne.TabIndex = 31;
            this.checkBoxDynamicsHistorikkAapne.Text = "Åpne historikk";
            this.checkBoxDynamicsHistorikkAapne.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(12, 15);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(76, 13);
            this.label40.TabIndex = 0;
            this.label40.Text = "API-adresse:";
            // 
            // textBoxLimeApi
            // 
            this.textBoxLimeApi.Location = new System.Drawing.Point(130, 12);
            this.textBoxLimeApi.Name = "textBoxLimeApi";
            this.textBoxLimeApi.Size = new System.Drawing.Size(170, 20);
            this.textBoxLimeApi.TabIndex = 1;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 42);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(70, 13);
            this.label41.TabIndex = 2;
            this.label41.Text = "API-nøkkel:";
            // 
            // textBoxLimeKey
            // 
            this.textBoxLimeKey.Location = new System.Drawing.Point(130, 39);
            this.textBoxLimeKey.Name = "textBoxLimeKey";
            this.textBoxLimeKey.Size = new System.Drawing.Size(170, 20);
            this.textBoxLimeKey.TabIndex = 3;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(12, 69);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(94, 13);
            this.label42.TabIndex = 4;
            this.label42.Text = "Klient-adresse:";
            // 
            // textBoxLimeClient
            // 
            this.textBoxLimeClient.Location = new System.Drawing.Point(130, 66);
            this.textBoxLimeClient.Name = "textBoxLimeClient";
            this.textBoxLimeClient.Size = new System.Drawing.Size(170, 20);
            this.textBoxLimeClient.TabIndex = 5;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(12, 96);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(88, 13);
            this.label43.TabIndex = 6;
            this.label43.Text = "Bruker e-post:";
            // 
            // textBoxLimeUsername
            // 
            this.textBoxLimeUsername.Location = new System.Drawing.Point(130, 93);
            this.textBoxLimeUsername.Name = "textBoxLimeUsername";
            this.textBoxLimeUsername.Size = new System.Drawing.Size(170, 20);
            this.textBoxLimeUsername.TabIndex = 7;
            this.textBoxLimeUsername.TextChanged += new System.EventHandler(this.textBoxLimeUsername_TextChanged);
            this.textBoxLimeUsername.Leave += new System.EventHandler(this.textBoxLimeUsername_Leave);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(12, 123);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(142, 13);
            this.label44.TabIndex = 8;
            this.label44.Text = "Like person/firmatreff:";
            // 
            // comboBoxLimecrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(130, 120);
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.Name = "comboBoxLimecrmIgnorerLikePersonFirmaTreff";
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(170, 21);
            this.comboBoxLimecrmIgnorerLikePersonFirmaTreff.TabIndex = 9;
            // 
            // checkBox15
            // 
            this.checkBox15.AutoSize = true;
            this.checkBox15.Location = new System.Drawing.Point(12, 150);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(132, 17);
            this.checkBox15.TabIndex = 10;
            this.checkBox15.Text = "Opprett nytt notat";
            this.checkBox15.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(316, 15);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(88, 13);
            this.label45.TabIndex = 11;
            this.label45.Text = "Historikk inn:";
            // 
            // comboBoxLimeHistorikkInn
            // 
            this.comboBoxLimeHistorikkInn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimeHistorikkInn.FormattingEnabled = true;
            this.comboBoxLimeHistorikkInn.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxLimeHistorikkInn.Location = new System.Drawing.Point(430, 12);
            this.comboBoxLimeHistorikkInn.Name = "comboBoxLimeHistorikkInn";
            this.comboBoxLimeHistorikkInn.Size = new System.Drawing.Size(180, 21);
            this.comboBoxLimeHistorikkInn.TabIndex = 12;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(316, 42);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(82, 13);
            this.label47.TabIndex = 13;
            this.label47.Text = "Historikk ut:";
            // 
            // comboBoxLimeHistorikkUt
            // 
            this.comboBoxLimeHistorikkUt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimeHistorikkUt.FormattingEnabled = true;
            this.comboBoxLimeHistorikkUt.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxLimeHistorikkUt.Location = new System.Drawing.Point(430, 39);
            this.comboBoxLimeHistorikkUt.Name = "comboBoxLimeHistorikkUt";
            this.comboBoxLimeHistorikkUt.Size = new System.Drawing.Size(180, 21);
            this.comboBoxLimeHistorikkUt.TabIndex = 14;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(316, 69);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(118, 13);
            this.label48.TabIndex = 15;
            this.label48.Text = "Format fasttelefon:";
            // 
            // comboBoxLimeFasttlf
            // 
            this.comboBoxLimeFasttlf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimeFasttlf.FormattingEnabled = true;
            this.comboBoxLimeFasttlf.Items.AddRange(new object[] {
            "12345678",
            "12 34 56 78",
            "123 45 678"});
            this.comboBoxLimeFasttlf.Location = new System.Drawing.Point(430, 66);
            this.comboBoxLimeFasttlf.Name = "comboBoxLimeFasttlf";
            this.comboBoxLimeFasttlf.Size = new System.Drawing.Size(180, 21);
            this.comboBoxLimeFasttlf.TabIndex = 16;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(316, 96);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(82, 13);
            this.label50.TabIndex = 17;
            this.label50.Text = "Format mobil:";
            // 
            // comboBoxLimeMobtlf
            // 
            this.comboBoxLimeMobtlf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimeMobtlf.FormattingEnabled = true;
            this.comboBoxLimeMobtlf.Items.AddRange(new object[] {
            "12345678",
            "12 34 56 78"});
            this.comboBoxLimeMobtlf.Location = new System.Drawing.Point(430, 93);
            this.comboBoxLimeMobtlf.Name = "comboBoxLimeMobtlf";
            this.comboBoxLimeMobtlf.Size = new System.Drawing.Size(180, 21);
            this.comboBoxLimeMobtlf.TabIndex = 18;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(316, 123);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(64, 13);
            this.label51.TabIndex = 19;
            this.label51.Text = "Landskode:";
            // 
            // comboBoxLimeLandskode
            // 
            this.comboBoxLimeLandskode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimeLandskode.FormattingEnabled = true;
            this.comboBoxLimeLandskode.Items.AddRange(new object[] {
            "Uten landskode",
            "47",
            "47 med mellomrom",
            "+47",
            "+47 med mellomrom"});
            this.comboBoxLimeLandskode.Location = new System.Drawing.Point(430, 120);
            this.comboBoxLimeLandskode.Name = "comboBoxLimeLandskode";
            this.comboBoxLimeLandskode.Size = new System.Drawing.Size(180, 21);
            this.comboBoxLimeLandskode.TabIndex = 20;
            // 
            // checkBoxLimePersonMobil
            // 
            this.checkBoxLimePersonMobil.AutoSize = true;
            this.checkBoxLimePersonMobil.Location = new System.Drawing.Point(316, 150);
            this.checkBoxLimePersonMobil.Name = "checkBoxLimePersonMobil";
            this.checkBoxLimePersonMobil.Size = new System.Drawing.Size(138, 17);
            this.checkBoxLimePersonMobil.TabIndex = 21;
            this.checkBoxLimePersonMobil.Text = "Person: mobilnummer";
            this.checkBoxLimePersonMobil.UseVisualStyleBackColor = true;
            // 
            // checkBoxLimePersonFast
            // 
            this.checkBoxLimePersonFast.AutoSize = true;
            this.checkBoxLimePersonFast.Location = new System.Drawing.Point(316, 173);
            this.checkBoxLimePersonFast.Name = "checkBoxLimePersonFast";
            this.checkBoxLimePersonFast.Size = new System.Drawing.Size(138, 17);
            this.checkBoxLimePersonFast.TabIndex = 22;
            this.checkBoxLimePersonFast.Text = "Person: fasttelefon";
            this.checkBoxLimePersonFast.UseVisualStyleBackColor = true;
            // 
            // checkBoxLimeFirmaMobil
            // 
            this.checkBoxLimeFirmaMobil.AutoSize = true;
            this.checkBoxLimeFirmaMobil.Location = new System.Drawing.Point(316, 196);
            this.checkBoxLimeFirmaMobil.Name = "checkBoxLimeFirmaMobil";
            this.checkBoxLimeFirmaMobil.Size = new System.Drawing.Size(132, 17);
            this.checkBoxLimeFirmaMobil.TabIndex = 23;
            this.checkBoxLimeFirmaMobil.Text = "Firma: mobilnummer";
            this.checkBoxLimeFirmaMobil.UseVisualStyleBackColor = true;
            // 
            // checkBoxLimeFirmaFast
            // 
            this.checkBoxLimeFirmaFast.AutoSize = true;
            this.checkBoxLimeFirmaFast.Location = new System.Drawing.Point(316, 219);
            this.checkBoxLimeFirmaFast.Name = "checkBoxLimeFirmaFast";
            this.checkBoxLimeFirmaFast.Size = new System.Drawing.Size(132, 17);
            this.checkBoxLimeFirmaFast.TabIndex = 24;
            this.checkBoxLimeFirmaFast.Text = "Firma: fasttelefon";
            this.checkBoxLimeFirmaFast.UseVisualStyleBackColor = true;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(12, 15);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(88, 13);
            this.label52.TabIndex = 0;
            this.label52.Text = "Åpne kort for:";
            // 
            // comboBoxHSSamtalePerson
            // 
            this.comboBoxHSSamtalePerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHSSamtalePerson.FormattingEnabled = true;
            this.comboBoxHSSamtalePerson.Items.AddRange(new object[] {
            "Person",
            "Firma",
            "Person og firma"});
            this.comboBoxHSSamtalePerson.Location = new System.Drawing.Point(200, 12);
            this.comboBoxHSSamtalePerson.Name = "comboBoxHSSamtalePerson";
            this.comboBoxHSSamtalePerson.Size = new System.Drawing.Size(200, 21);
            this.comboBoxHSSamtalePerson.TabIndex = 1;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(12, 42);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(88, 13);
            this.label53.TabIndex = 2;
            this.label53.Text = "Historikk inn:";
            // 
            // comboBoxHShistorikkInn
            // 
            this.comboBoxHShistorikkInn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHShistorikkInn.FormattingEnabled = true;
            this.comboBoxHShistorikkInn.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxHShistorikkInn.Location = new System.Drawing.Point(200, 39);
            this.comboBoxHShistorikkInn.Name = "comboBoxHShistorikkInn";
            this.comboBoxHShistorikkInn.Size = new System.Drawing.Size(200, 21);
            this.comboBoxHShistorikkInn.TabIndex = 3;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(12, 69);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(82, 13);
            this.label54.TabIndex = 4;
            this.label54.Text = "Historikk ut:";
            // 
            // comboBoxHShistorikkUt
            // 
            this.comboBoxHShistorikkUt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHShistorikkUt.FormattingEnabled = true;
            this.comboBoxHShistorikkUt.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxHShistorikkUt.Location = new System.Drawing.Point(200, 66);
            this.comboBoxHShistorikkUt.Name = "comboBoxHShistorikkUt";
            this.comboBoxHShistorikkUt.Size = new System.Drawing.Size(200, 21);
            this.comboBoxHShistorikkUt.TabIndex = 5;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(12, 96);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(166, 13);
            this.label55.TabIndex = 6;
            this.label55.Text = "Like person- og firmatreff:";
            // 
            // comboBoxHScrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(200, 93);
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.Name = "comboBoxHScrmIgnorerLikePersonFirmaTreff";
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(200, 21);
            this.comboBoxHScrmIgnorerLikePersonFirmaTreff.TabIndex = 7;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(12, 15);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(100, 13);
            this.label56.TabIndex = 0;
            this.label56.Text = "Zendesk-adresse:";
            // 
            // textBoxZendeskServiceUri
            // 
            this.textBoxZendeskServiceUri.Location = new System.Drawing.Point(200, 12);
            this.textBoxZendeskServiceUri.Name = "textBoxZendeskServiceUri";
            this.textBoxZendeskServiceUri.Size = new System.Drawing.Size(300, 20);
            this.textBoxZendeskServiceUri.TabIndex = 1;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(12, 42);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(88, 13);
            this.label57.TabIndex = 2;
            this.label57.Text = "Åpne kort for:";
            // 
            // comboBoxZendeskServiceSamtalePerson
            // 
            this.comboBoxZendeskServiceSamtalePerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZendeskServiceSamtalePerson.FormattingEnabled = true;
            this.comboBoxZendeskServiceSamtalePerson.Items.AddRange(new object[] {
            "Person",
            "Firma",
            "Person og firma"});
            this.comboBoxZendeskServiceSamtalePerson.Location = new System.Drawing.Point(200, 39);
            this.comboBoxZendeskServiceSamtalePerson.Name = "comboBoxZendeskServiceSamtalePerson";
            this.comboBoxZendeskServiceSamtalePerson.Size = new System.Drawing.Size(200, 21);
            this.comboBoxZendeskServiceSamtalePerson.TabIndex = 3;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(12, 69);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(88, 13);
            this.label58.TabIndex = 4;
            this.label58.Text = "Historikk inn:";
            // 
            // comboBoxZendeskServiceHistorikkInn
            // 
            this.comboBoxZendeskServiceHistorikkInn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZendeskServiceHistorikkInn.FormattingEnabled = true;
            this.comboBoxZendeskServiceHistorikkInn.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxZendeskServiceHistorikkInn.Location = new System.Drawing.Point(200, 66);
            this.comboBoxZendeskServiceHistorikkInn.Name = "comboBoxZendeskServiceHistorikkInn";
            this.comboBoxZendeskServiceHistorikkInn.Size = new System.Drawing.Size(200, 21);
            this.comboBoxZendeskServiceHistorikkInn.TabIndex = 5;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(12, 96);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(82, 13);
            this.label59.TabIndex = 6;
            this.label59.Text = "Historikk ut:";
            // 
            // comboBoxZendeskServiceHistorikkUt
            // 
            this.comboBoxZendeskServiceHistorikkUt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZendeskServiceHistorikkUt.FormattingEnabled = true;
            this.comboBoxZendeskServiceHistorikkUt.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxZendeskServiceHistorikkUt.Location = new System.Drawing.Point(200, 93);
            this.comboBoxZendeskServiceHistorikkUt.Name = "comboBoxZendeskServiceHistorikkUt";
            this.comboBoxZendeskServiceHistorikkUt.Size = new System.Drawing.Size(200, 21);
            this.comboBoxZendeskServiceHistorikkUt.TabIndex = 7;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(12, 123);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(28, 13);
            this.label60.TabIndex = 8;
            this.label60.Text = "Sak:";
            // 
            // comboBoxZendeskSak
            // 
            this.comboBoxZendeskSak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZendeskSak.FormattingEnabled = true;
            this.comboBoxZendeskSak.Items.AddRange(new object[] {
            "Nei",
            "Manuelt",
            "Etter avsluttet samtale"});
            this.comboBoxZendeskSak.Location = new System.Drawing.Point(200, 120);
            this.comboBoxZendeskSak.Name = "comboBoxZendeskSak";
            this.comboBoxZendeskSak.Size = new System.Drawing.Size(200, 21);
            this.comboBoxZendeskSak.TabIndex = 9;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(12, 150);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(166, 13);
            this.label61.TabIndex = 10;
            this.label61.Text = "Like person- og firmatreff:";
            // 
            // comboBoxZDcrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(200, 147);
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.Name = "comboBoxZDcrmIgnorerLikePersonFirmaTreff";
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(200, 21);
            this.comboBoxZDcrmIgnorerLikePersonFirmaTreff.TabIndex = 11;
            // 
            // checkBoxZdTicket
            // 
            this.checkBoxZdTicket.AutoSize = true;
            this.checkBoxZdTicket.Location = new System.Drawing.Point(12, 177);
            this.checkBoxZdTicket.Name = "checkBoxZdTicket";
            this.checkBoxZdTicket.Size = new System.Drawing.Size(108, 17);
            this.checkBoxZdTicket.TabIndex = 12;
            this.checkBoxZdTicket.Text = "Opprett ticket";
            this.checkBoxZdTicket.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(12, 15);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(118, 13);
            this.label62.TabIndex = 0;
            this.label62.Text = "Salesforce-adresse:";
            // 
            // textBoxSalesforceUri
            // 
            this.textBoxSalesforceUri.Location = new System.Drawing.Point(200, 12);
            this.textBoxSalesforceUri.Name = "textBoxSalesforceUri";
            this.textBoxSalesforceUri.Size = new System.Drawing.Size(300, 20);
            this.textBoxSalesforceUri.TabIndex = 1;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(12, 42);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(88, 13);
            this.label63.TabIndex = 2;
            this.label63.Text = "Åpne kort for:";
            // 
            // comboBoxSalesforceSamtalePerson
            // 
            this.comboBoxSalesforceSamtalePerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSalesforceSamtalePerson.FormattingEnabled = true;
            this.comboBoxSalesforceSamtalePerson.Items.AddRange(new object[] {
            "Person",
            "Firma",
            "Person og firma"});
            this.comboBoxSalesforceSamtalePerson.Location = new System.Drawing.Point(200, 39);
            this.comboBoxSalesforceSamtalePerson.Name = "comboBoxSalesforceSamtalePerson";
            this.comboBoxSalesforceSamtalePerson.Size = new System.Drawing.Size(200, 21);
            this.comboBoxSalesforceSamtalePerson.TabIndex = 3;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(12, 69);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(88, 13);
            this.label64.TabIndex = 4;
            this.label64.Text = "Historikk inn:";
            // 
            // comboBoxSalesforceHistorikkInn
            // 
            this.comboBoxSalesforceHistorikkInn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSalesforceHistorikkInn.FormattingEnabled = true;
            this.comboBoxSalesforceHistorikkInn.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxSalesforceHistorikkInn.Location = new System.Drawing.Point(200, 66);
            this.comboBoxSalesforceHistorikkInn.Name = "comboBoxSalesforceHistorikkInn";
            this.comboBoxSalesforceHistorikkInn.Size = new System.Drawing.Size(200, 21);
            this.comboBoxSalesforceHistorikkInn.TabIndex = 5;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(12, 96);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(82, 13);
            this.label65.TabIndex = 6;
            this.label65.Text = "Historikk ut:";
            // 
            // comboBoxSalesforceHistorikkUt
            // 
            this.comboBoxSalesforceHistorikkUt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSalesforceHistorikkUt.FormattingEnabled = true;
            this.comboBoxSalesforceHistorikkUt.Items.AddRange(new object[] {
            "Nei",
            "Ved oppslag",
            "Opprett ny kontakt ved ukjent nummer",
            "Etter avsluttet samtale"});
            this.comboBoxSalesforceHistorikkUt.Location = new System.Drawing.Point(200, 93);
            this.comboBoxSalesforceHistorikkUt.Name = "comboBoxSalesforceHistorikkUt";
            this.comboBoxSalesforceHistorikkUt.Size = new System.Drawing.Size(200, 21);
            this.comboBoxSalesforceHistorikkUt.TabIndex = 7;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(12, 123);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(166, 13);
            this.label66.TabIndex = 8;
            this.label66.Text = "Like person- og firmatreff:";
            // 
            // comboBoxSFcrmIgnorerLikePersonFirmaTreff
            // 
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.FormattingEnabled = true;
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.Items.AddRange(new object[] {
            "Vis begge treff",
            "Velg firma",
            "Velg person"});
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.Location = new System.Drawing.Point(200, 120);
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.Name = "comboBoxSFcrmIgnorerLikePersonFirmaTreff";
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.Size = new System.Drawing.Size(200, 21);
            this.comboBoxSFcrmIgnorerLikePersonFirmaTreff.TabIndex = 9;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(12, 12);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(282, 17);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "Motta meldinger fra andre SmartCall-brukere";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(12, 41);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(112, 13);
            this.label67.TabIndex = 1;
            this.label67.Text = "Administratorkode:";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(200, 38);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(160, 20);
            this.textBox11.TabIndex = 2;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(12, 83);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(94, 13);
            this.label68.TabIndex = 3;
            this.label68.Text = "SMS brukernavn:";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(200, 80);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(160, 20);
            this.textBox5.TabIndex = 4;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(12, 110);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(76, 13);
            this.label69.TabIndex = 5;
            this.label69.Text = "SMS passord:";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(200, 107);
            this.textBox6.Name = "textBox6";
            this.textBox6.PasswordChar = '*';
            this.textBox6.Size = new System.Drawing.Size(160, 20);
            this.textBox6.TabIndex = 6;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(12, 134);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(138, 17);
            this.checkBox2.TabIndex = 7;
            this.checkBox2.Text = "Lagre SMS-pålogging";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(12, 160);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(120, 23);
            this.button8.TabIndex = 8;
            this.button8.Text = "Send test-SMS";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(200, 160);
            this.textBox12.Multiline = true;
            this.textBox12.Name = "textBox12";
            this.textBox12.ReadOnly = true;
            this.textBox12.Size = new System.Drawing.Size(300, 60);
            this.textBox12.TabIndex = 9;
            this.textBox12.Visible = false;
            // 
            // checkBoxBusylightAktiver
            // 
            this.checkBoxBusylightAktiver.AutoSize = true;
            this.checkBoxBusylightAktiver.Location = new System.Drawing.Point(12, 12);
            this.checkBoxBusylightAktiver.Name = "checkBoxBusylightAktiver";
            this.checkBoxBusylightAktiver.Size = new System.Drawing.Size(126, 17);
            this.checkBoxBusylightAktiver.TabIndex = 0;
            this.checkBoxBusylightAktiver.Text = "Aktiver Busylight";
            this.checkBoxBusylightAktiver.UseVisualStyleBackColor = true;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(12, 44);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(40, 13);
            this.label70.TabIndex = 1;
            this.label70.Text = "Volum:";
            // 
            // trackBarBusylightVolum
            // 
            this.trackBarBusylightVolum.Location = new System.Drawing.Point(200, 38);
            this.trackBarBusylightVolum.Maximum = 100;
            this.trackBarBusylightVolum.Name = "trackBarBusylightVolum";
            this.trackBarBusylightVolum.Size = new System.Drawing.Size(200, 45);
            this.trackBarBusylightVolum.TabIndex = 2;
            this.trackBarBusylightVolum.TickFrequency = 10;
            // 
            // checkBoxBusylightBlinkRing
            // 
            this.checkBoxBusylightBlinkRing.AutoSize = true;
            this.checkBoxBusylightBlinkRing.Location = new System.Drawing.Point(12, 90);
            this.checkBoxBusylightBlinkRing.Name = "checkBoxBusylightBlinkRing";
            this.checkBoxBusylightBlinkRing.Size = new System.Drawing.Size(126, 17);
            this.checkBoxBusylightBlinkRing.TabIndex = 3;
            this.checkBoxBusylightBlinkRing.Text = "Blink ved ringing";
            this.checkBoxBusylightBlinkRing.UseVisualStyleBackColor = true;
            // 
            // checkBoxBusylightPulsOpptatt
            // 
            this.checkBoxBusylightPulsOpptatt.AutoSize = true;
            this.checkBoxBusylightPulsOpptatt.Location = new System.Drawing.Point(12, 113);
            this.checkBoxBusylightPulsOpptatt.Name = "checkBoxBusylightPulsOpptatt";
            this.checkBoxBusylightPulsOpptatt.Size = new System.Drawing.Size(132, 17);
            this.checkBoxBusylightPulsOpptatt.TabIndex = 4;
            this.checkBoxBusylightPulsOpptatt.Text = "Pulser når opptatt";
            this.checkBoxBusylightPulsOpptatt.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(12, 12);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(180, 23);
            this.button6.TabIndex = 0;
            this.button6.Text = "Test SuperOffice-sesjon";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(12, 44);
            this.textBox9.Multiline = true;
            this.textBox9.Name = "textBox9";
            this.textBox9.ReadOnly = true;
            this.textBox9.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox9.Size = new System.Drawing.Size(626, 420);
            this.textBox9.TabIndex = 1;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(12, 12);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(300, 13);
            this.label71.TabIndex = 0;
            this.label71.Text = "Innstillinger til og fra en ini-fil:";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(12, 32);
            this.textBox7.Multiline = true;
            this.textBox7.Name = "textBox7";
            this.textBox7.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox7.Size = new System.Drawing.Size(626, 400);
            this.textBox7.TabIndex = 1;
            this.textBox7.WordWrap = false;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(12, 440);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(100, 23);
            this.button9.TabIndex = 2;
            this.button9.Text = "Eksporter...";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(118, 440);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(100, 23);
            this.button10.TabIndex = 3;
            this.button10.Text = "Importer...";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormInnstillinger
            // 
            this.CancelButton = this.button2;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 560);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Name = "FormInnstillinger";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Innstillinger";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBusylightVolum)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageCrmSalesforce.ResumeLayout(false);
            this.tabPageCrmSalesforce.PerformLayout();
            this.tabPageCrmZendeskServer.ResumeLayout(false);
            this.tabPageCrmZendesk.ResumeLayout(false);
            this.tabPageCrmZendesk.PerformLayout();
            this.tabPageCrmHubSpot.ResumeLayout(false);
            this.tabPageCrmHubSpot.PerformLayout();
            this.tabPageCrmLime.ResumeLayout(false);
            this.tabPageCrmLime.PerformLayout();
            this.tabPageCrmDynamics.ResumeLayout(false);
            this.tabPageCrmDynamics.PerformLayout();
            this.tabPageCrmSoOnline.ResumeLayout(false);
            this.tabPageCrmSoOnline.PerformLayout();
            this.tabPageCrmSo.ResumeLayout(false);
            this.tabPageCrmSo.PerformLayout();
            this.tabPageCrmWeb.ResumeLayout(false);
            this.tabPageCrmWeb.PerformLayout();
            this.tabPageCrmIngen.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPageMobilTalkmore.ResumeLayout(false);
            this.tabPageMobilTalkmore.PerformLayout();
            this.tabPageMobilUnifon.ResumeLayout(false);
            this.tabPageMobilUnifon.PerformLayout();
            this.tabPageMobilTelia.ResumeLayout(false);
            this.tabPageMobilTelia.PerformLayout();
            this.tabPageMobilMbn.ResumeLayout(false);
            this.tabPageMobilMbn.PerformLayout();
            this.tabPageMobilIngen.ResumeLayout(false);
            this.tabPageMobilIngen.PerformLayout();
            this.tabControl3.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPstnMobilC2C;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage tabPageMobilIngen;
        private System.Windows.Forms.TabPage tabPageMobilMbn;
        private System.Windows.Forms.TabPage tabPageMobilTelia;
        private System.Windows.Forms.TabPage tabPageMobilUnifon;
        private System.Windows.Forms.TabPage tabPageMobilTalkmore;
        private System.Windows.Forms.CheckBox checkBoxIntegrasjonIngen;
        private System.Windows.Forms.CheckBox checkBoxIntegrasjonMbn;
        private System.Windows.Forms.CheckBox checkBoxMittMbnAutomatisk;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxOppslagsvinduSekunderTelenor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxMbnQueue;
        private System.Windows.Forms.Label labelMittMbn;
        private System.Windows.Forms.CheckBox checkBoxIntegrasjonTelia;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxPstnMobilPT;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPTQueue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCallerId;
        private System.Windows.Forms.CheckBox checkBoxIntegrasjonUnifon;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxUnifonInfo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxUnifonQueuelist;
        private System.Windows.Forms.CheckBox checkBoxUnifonQueueAll;
        private System.Windows.Forms.CheckBox checkBoxIntegrasjonTalkmore;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxOppslagsvinduSekunderTalkmore;
        private System.Windows.Forms.CheckBox checkBoxAktiverBluetooth;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxPstnMobilBT;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBoxBekreftC2C;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton radioButtonC2Cmobil;
        private System.Windows.Forms.RadioButton radioButtonC2Cskype;
        private System.Windows.Forms.RadioButton radioButtonC2cTeams;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPageCrmIngen;
        private System.Windows.Forms.TabPage tabPageCrmWeb;
        private System.Windows.Forms.TabPage tabPageCrmSo;
        private System.Windows.Forms.TabPage tabPageCrmSoOnline;
        private System.Windows.Forms.TabPage tabPageCrmDynamics;
        private System.Windows.Forms.TabPage tabPageCrmLime;
        private System.Windows.Forms.TabPage tabPageCrmHubSpot;
        private System.Windows.Forms.TabPage tabPageCrmZendesk;
        private System.Windows.Forms.TabPage tabPageCrmZendeskServer;
        private System.Windows.Forms.TabPage tabPageCrmSalesforce;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton3u;
        private System.Windows.Forms.RadioButton radioButton5u;
        private System.Windows.Forms.RadioButton radioButton7u;
        private System.Windows.Forms.RadioButton radioButton3i;
        private System.Windows.Forms.RadioButton radioButton5i;
        private System.Windows.Forms.RadioButton radioButton7i;
        private System.Windows.Forms.Label labelCrmOppslagBestill;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.CheckBox checkBoxCrmFjernPluss47;
        private System.Windows.Forms.CheckBox checkBoxCrmFjernPlussUtland;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.CheckBox checkBox22;
        private System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox comboBoxSoOpWebUrlAktiv;
        private System.Windows.Forms.TextBox textBoxSoOpWebUrl;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox comboBoxSolcrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.CheckBox checkBox23;
        private System.Windows.Forms.CheckBox checkBox26;
        private System.Windows.Forms.CheckBox checkBox21;
        private System.Windows.Forms.CheckBox checkBox18;
        private System.Windows.Forms.CheckBox checkBox24;
        private System.Windows.Forms.CheckBox checkBox25;
        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox comboBoxUt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox comboBoxInn;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox comboBoxSoWebUrlAktiv;
        private System.Windows.Forms.TextBox textBoxSoWebUrl;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox comboBoxSoocrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxDynamicsBrukernavn;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxDynamicsPassord;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxDynamicsUserMail;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxDynamicsAppId;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxDynamicsTenant;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBoxDynamicsOrganizationUri;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox comboBoxDynamicsKontaktkort;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox comboBoxDynamicscrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox comboBoxDynamicsHistorikkInn;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox comboBoxDynamicsHistorikkUt;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox comboBoxDynamicsTimeforing;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox comboBoxDynamicsSak;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox comboBoxDynFasttlf;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox comboBoxDynMobtlf;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox comboBoxDynLandskode;
        private System.Windows.Forms.CheckBox checkBoxDynamicsLoggFirma;
        private System.Windows.Forms.CheckBox checkBoxDynamicsHistorikkAapne;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBoxLimeApi;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBoxLimeKey;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBoxLimeClient;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox textBoxLimeUsername;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comboBoxLimecrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBoxLimeHistorikkInn;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.ComboBox comboBoxLimeHistorikkUt;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox comboBoxLimeFasttlf;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox comboBoxLimeMobtlf;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox comboBoxLimeLandskode;
        private System.Windows.Forms.CheckBox checkBoxLimePersonMobil;
        private System.Windows.Forms.CheckBox checkBoxLimePersonFast;
        private System.Windows.Forms.CheckBox checkBoxLimeFirmaMobil;
        private System.Windows.Forms.CheckBox checkBoxLimeFirmaFast;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox comboBoxHSSamtalePerson;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox comboBoxHShistorikkInn;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox comboBoxHShistorikkUt;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox comboBoxHScrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox textBoxZendeskServiceUri;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox comboBoxZendeskServiceSamtalePerson;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.ComboBox comboBoxZendeskServiceHistorikkInn;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.ComboBox comboBoxZendeskServiceHistorikkUt;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.ComboBox comboBoxZendeskSak;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ComboBox comboBoxZDcrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.CheckBox checkBoxZdTicket;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox textBoxSalesforceUri;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.ComboBox comboBoxSalesforceSamtalePerson;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.ComboBox comboBoxSalesforceHistorikkInn;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.ComboBox comboBoxSalesforceHistorikkUt;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.ComboBox comboBoxSFcrmIgnorerLikePersonFirmaTreff;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.CheckBox checkBoxBusylightAktiver;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TrackBar trackBarBusylightVolum;
        private System.Windows.Forms.CheckBox checkBoxBusylightBlinkRing;
        private System.Windows.Forms.CheckBox checkBoxBusylightPulsOpptatt;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Timer timer1;
    }
}
