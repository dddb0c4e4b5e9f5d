namespace ZenneLin
{
    partial class Form1881API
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
            this.textBoxSok = new System.Windows.Forms.TextBox();
            this.buttonSok = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.listViewTreff = new System.Windows.Forms.ListView();
            this.columnHeaderNavn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderAdresse = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderKontakt = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // textBoxSok
            // 
            this.textBoxSok.Location = new System.Drawing.Point(12, 12);
            this.textBoxSok.Name = "textBoxSok";
            this.textBoxSok.Size = new System.Drawing.Size(300, 20);
            this.textBoxSok.TabIndex = 0;
            // 
            // buttonSok
            // 
            this.buttonSok.Location = new System.Drawing.Point(318, 10);
            this.buttonSok.Name = "buttonSok";
            this.buttonSok.Size = new System.Drawing.Size(75, 23);
            this.buttonSok.TabIndex = 1;
            this.buttonSok.Text = "Søk";
            this.buttonSok.UseVisualStyleBackColor = true;
            this.buttonSok.Click += new System.EventHandler(this.buttonSok_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(399, 15);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 13);
            this.labelStatus.TabIndex = 2;
            // 
            // listViewTreff
            // 
            this.listViewTreff.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTreff.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNavn,
            this.columnHeaderAdresse,
            this.columnHeaderKontakt});
            this.listViewTreff.FullRowSelect = true;
            this.listViewTreff.HideSelection = false;
            this.listViewTreff.Location = new System.Drawing.Point(12, 40);
            this.listViewTreff.Name = "listViewTreff";
            this.listViewTreff.Size = new System.Drawing.Size(660, 309);
            this.listViewTreff.TabIndex = 3;
            this.listViewTreff.UseCompatibleStateImageBehavior = false;
            this.listViewTreff.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderNavn
            // 
            this.columnHeaderNavn.Text = "Navn";
            this.columnHeaderNavn.Width = 200;
            // 
            // columnHeaderAdresse
            // 
            this.columnHeaderAdresse.Text = "Adresse";
            this.columnHeaderAdresse.Width = 240;
            // 
            // columnHeaderKontakt
            // 
            this.columnHeaderKontakt.Text = "Telefon/kontakt";
            this.columnHeaderKontakt.Width = 200;
            // 
            // Form1881API
            // 
            this.AcceptButton = this.buttonSok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.Controls.Add(this.listViewTreff);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonSok);
            this.Controls.Add(this.textBoxSok);
            this.Name = "Form1881API";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Søk i 1881";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxSok;
        private System.Windows.Forms.Button buttonSok;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ListView listViewTreff;
        private System.Windows.Forms.ColumnHeader columnHeaderNavn;
        private System.Windows.Forms.ColumnHeader columnHeaderAdresse;
        private System.Windows.Forms.ColumnHeader columnHeaderKontakt;
    }
}
