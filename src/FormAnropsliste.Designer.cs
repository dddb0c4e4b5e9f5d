namespace ZenneLin
{
    partial class FormAnropsliste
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
            this.listViewAnrop = new System.Windows.Forms.ListView();
            this.columnHeaderTid = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderNummer = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderNavn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderInfo = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderCrm = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // listViewAnrop
            // 
            this.listViewAnrop.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTid,
            this.columnHeaderNummer,
            this.columnHeaderNavn,
            this.columnHeaderInfo,
            this.columnHeaderCrm});
            this.listViewAnrop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAnrop.FullRowSelect = true;
            this.listViewAnrop.HideSelection = false;
            this.listViewAnrop.Location = new System.Drawing.Point(0, 0);
            this.listViewAnrop.Name = "listViewAnrop";
            this.listViewAnrop.Size = new System.Drawing.Size(684, 361);
            this.listViewAnrop.TabIndex = 0;
            this.listViewAnrop.UseCompatibleStateImageBehavior = false;
            this.listViewAnrop.View = System.Windows.Forms.View.Details;
            this.listViewAnrop.DoubleClick += new System.EventHandler(this.listViewAnrop_DoubleClick);
            // 
            // columnHeaderTid
            // 
            this.columnHeaderTid.Text = "Tid";
            this.columnHeaderTid.Width = 120;
            // 
            // columnHeaderNummer
            // 
            this.columnHeaderNummer.Text = "Nummer";
            this.columnHeaderNummer.Width = 100;
            // 
            // columnHeaderNavn
            // 
            this.columnHeaderNavn.Text = "Navn";
            this.columnHeaderNavn.Width = 200;
            // 
            // columnHeaderInfo
            // 
            this.columnHeaderInfo.Text = "Info";
            this.columnHeaderInfo.Width = 140;
            // 
            // columnHeaderCrm
            // 
            this.columnHeaderCrm.Text = "CRM";
            this.columnHeaderCrm.Width = 120;
            // 
            // FormAnropsliste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.Controls.Add(this.listViewAnrop);
            this.Name = "FormAnropsliste";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartCall anropsliste";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewAnrop;
        private System.Windows.Forms.ColumnHeader columnHeaderTid;
        private System.Windows.Forms.ColumnHeader columnHeaderNummer;
        private System.Windows.Forms.ColumnHeader columnHeaderNavn;
        private System.Windows.Forms.ColumnHeader columnHeaderInfo;
        private System.Windows.Forms.ColumnHeader columnHeaderCrm;
    }
}
