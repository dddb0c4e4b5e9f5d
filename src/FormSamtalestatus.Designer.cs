namespace ZenneLin
{
    partial class FormSamtalestatus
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelFlereTreff = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelInfofelt = new System.Windows.Forms.Label();
            this.labelCaption = new System.Windows.Forms.Label();
            this.buttonCrm = new System.Windows.Forms.Button();
            this.buttonKopier = new System.Windows.Forms.Button();
            this.pictureBoxAnnonse = new System.Windows.Forms.PictureBox();
            this.labelAnnonseTlf = new System.Windows.Forms.Label();
            this.contextMenuStripSamtale = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ringSkypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripTreff = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnnonse)).BeginInit();
            this.contextMenuStripSamtale.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 17);
            this.label1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(12, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 20);
            this.label2.TabIndex = 1;
            // 
            // labelFlereTreff
            // 
            this.labelFlereTreff.AutoSize = true;
            this.labelFlereTreff.ForeColor = System.Drawing.Color.Red;
            this.labelFlereTreff.Location = new System.Drawing.Point(17, 34);
            this.labelFlereTreff.Name = "labelFlereTreff";
            this.labelFlereTreff.Size = new System.Drawing.Size(0, 13);
            this.labelFlereTreff.TabIndex = 2;
            this.labelFlereTreff.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 13);
            this.label4.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.label7.Location = new System.Drawing.Point(12, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 13);
            this.label7.TabIndex = 5;
            // 
            // labelInfofelt
            // 
            this.labelInfofelt.Location = new System.Drawing.Point(240, 56);
            this.labelInfofelt.Name = "labelInfofelt";
            this.labelInfofelt.Size = new System.Drawing.Size(150, 56);
            this.labelInfofelt.TabIndex = 6;
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.labelCaption.ForeColor = System.Drawing.Color.Gray;
            this.labelCaption.Location = new System.Drawing.Point(12, 130);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(0, 12);
            this.labelCaption.TabIndex = 7;
            // 
            // buttonCrm
            // 
            this.buttonCrm.Location = new System.Drawing.Point(300, 8);
            this.buttonCrm.Name = "buttonCrm";
            this.buttonCrm.Size = new System.Drawing.Size(90, 40);
            this.buttonCrm.TabIndex = 8;
            this.buttonCrm.UseVisualStyleBackColor = true;
            this.buttonCrm.Visible = false;
            this.buttonCrm.Click += new System.EventHandler(this.buttonCrm_Click);
            // 
            // buttonKopier
            // 
            this.buttonKopier.Location = new System.Drawing.Point(300, 118);
            this.buttonKopier.Name = "buttonKopier";
            this.buttonKopier.Size = new System.Drawing.Size(90, 23);
            this.buttonKopier.TabIndex = 9;
            this.buttonKopier.Text = "Kopier";
            this.buttonKopier.UseVisualStyleBackColor = true;
            this.buttonKopier.Click += new System.EventHandler(this.buttonKopier_Click);
            // 
            // pictureBoxAnnonse
            // 
            this.pictureBoxAnnonse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxAnnonse.Location = new System.Drawing.Point(400, 0);
            this.pictureBoxAnnonse.Name = "pictureBoxAnnonse";
            this.pictureBoxAnnonse.Size = new System.Drawing.Size(300, 126);
            this.pictureBoxAnnonse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAnnonse.TabIndex = 10;
            this.pictureBoxAnnonse.TabStop = false;
            this.pictureBoxAnnonse.Click += new System.EventHandler(this.pictureBoxAnnonse_Click);
            // 
            // labelAnnonseTlf
            // 
            this.labelAnnonseTlf.AutoSize = true;
            this.labelAnnonseTlf.Location = new System.Drawing.Point(400, 130);
            this.labelAnnonseTlf.Name = "labelAnnonseTlf";
            this.labelAnnonseTlf.Size = new System.Drawing.Size(0, 13);
            this.labelAnnonseTlf.TabIndex = 11;
            // 
            // contextMenuStripSamtale
            // 
            this.contextMenuStripSamtale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ringSkypeToolStripMenuItem});
            this.contextMenuStripSamtale.Name = "contextMenuStripSamtale";
            this.contextMenuStripSamtale.Size = new System.Drawing.Size(200, 26);
            // 
            // ringSkypeToolStripMenuItem
            // 
            this.ringSkypeToolStripMenuItem.Name = "ringSkypeToolStripMenuItem";
            this.ringSkypeToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.ringSkypeToolStripMenuItem.Text = "Ring tilbake med Skype";
            this.ringSkypeToolStripMenuItem.Click += new System.EventHandler(this.ringSkypeToolStripMenuItem_Click);
            // 
            // contextMenuStripTreff
            // 
            this.contextMenuStripTreff.Name = "contextMenuStripTreff";
            this.contextMenuStripTreff.Size = new System.Drawing.Size(61, 4);
            // 
            // FormSamtalestatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 148);
            this.ContextMenuStrip = this.contextMenuStripSamtale;
            this.Controls.Add(this.labelAnnonseTlf);
            this.Controls.Add(this.pictureBoxAnnonse);
            this.Controls.Add(this.buttonKopier);
            this.Controls.Add(this.buttonCrm);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.labelInfofelt);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelFlereTreff);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSamtalestatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SmartCall";
            this.Move += new System.EventHandler(this.FormSamtalestatus_Move);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnnonse)).EndInit();
            this.contextMenuStripSamtale.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelFlereTreff;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelInfofelt;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Button buttonCrm;
        private System.Windows.Forms.Button buttonKopier;
        private System.Windows.Forms.PictureBox pictureBoxAnnonse;
        private System.Windows.Forms.Label labelAnnonseTlf;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSamtale;
        private System.Windows.Forms.ToolStripMenuItem ringSkypeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreff;
    }
}
