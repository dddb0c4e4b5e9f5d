namespace ZenneLin
{
    partial class FormProgramlisens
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLisens = new System.Windows.Forms.TextBox();
            this.labelLisensnummer = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAvbryt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lisensnøkkel:";
            // 
            // textBoxLisens
            // 
            this.textBoxLisens.Location = new System.Drawing.Point(95, 12);
            this.textBoxLisens.Name = "textBoxLisens";
            this.textBoxLisens.Size = new System.Drawing.Size(277, 20);
            this.textBoxLisens.TabIndex = 1;
            // 
            // labelLisensnummer
            // 
            this.labelLisensnummer.AutoSize = true;
            this.labelLisensnummer.Location = new System.Drawing.Point(92, 41);
            this.labelLisensnummer.Name = "labelLisensnummer";
            this.labelLisensnummer.Size = new System.Drawing.Size(0, 13);
            this.labelLisensnummer.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(216, 66);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAvbryt
            // 
            this.buttonAvbryt.Location = new System.Drawing.Point(297, 66);
            this.buttonAvbryt.Name = "buttonAvbryt";
            this.buttonAvbryt.Size = new System.Drawing.Size(75, 23);
            this.buttonAvbryt.TabIndex = 4;
            this.buttonAvbryt.Text = "Avbryt";
            this.buttonAvbryt.UseVisualStyleBackColor = true;
            this.buttonAvbryt.Click += new System.EventHandler(this.buttonAvbryt_Click);
            // 
            // FormProgramlisens
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAvbryt;
            this.ClientSize = new System.Drawing.Size(384, 101);
            this.Controls.Add(this.buttonAvbryt);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelLisensnummer);
            this.Controls.Add(this.textBoxLisens);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgramlisens";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartCall lisens";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLisens;
        private System.Windows.Forms.Label labelLisensnummer;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAvbryt;
    }
}
