namespace ZenneLin
{
    partial class FormAnnonseliste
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
            this.listViewAnnonser = new System.Windows.Forms.ListView();
            this.columnHeaderNavn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderTlf = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderUrl = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderTid = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // listViewAnnonser
            // 
            this.listViewAnnonser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNavn,
            this.columnHeaderTlf,
            this.columnHeaderUrl,
            this.columnHeaderTid});
            this.listViewAnnonser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewAnnonser.FullRowSelect = true;
            this.listViewAnnonser.HideSelection = false;
            this.listViewAnnonser.Location = new System.Drawing.Point(0, 0);
            this.listViewAnnonser.Name = "listViewAnnonser";
            this.listViewAnnonser.Size = new System.Drawing.Size(584, 311);
            this.listViewAnnonser.TabIndex = 0;
            this.listViewAnnonser.UseCompatibleStateImageBehavior = false;
            this.listViewAnnonser.View = System.Windows.Forms.View.Details;
            this.listViewAnnonser.ItemActivate += new System.EventHandler(this.listViewAnnonser_ItemActivate);
            // 
            // columnHeaderNavn
            // 
            this.columnHeaderNavn.Text = "Annonsør";
            this.columnHeaderNavn.Width = 180;
            // 
            // columnHeaderTlf
            // 
            this.columnHeaderTlf.Text = "Telefon";
            this.columnHeaderTlf.Width = 90;
            // 
            // columnHeaderUrl
            // 
            this.columnHeaderUrl.Text = "Nettside";
            this.columnHeaderUrl.Width = 180;
            // 
            // columnHeaderTid
            // 
            this.columnHeaderTid.Text = "Vist";
            this.columnHeaderTid.Width = 120;
            // 
            // FormAnnonseliste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 311);
            this.Controls.Add(this.listViewAnnonser);
            this.Name = "FormAnnonseliste";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartCall annonseliste";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewAnnonser;
        private System.Windows.Forms.ColumnHeader columnHeaderNavn;
        private System.Windows.Forms.ColumnHeader columnHeaderTlf;
        private System.Windows.Forms.ColumnHeader columnHeaderUrl;
        private System.Windows.Forms.ColumnHeader columnHeaderTid;
    }
}
