namespace ZenneLin
{
    partial class FormAvsluttEllerOmstart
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
            this.buttonAvslutt = new System.Windows.Forms.Button();
            this.buttonOmstart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(206, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Avslutte SmartCall eller starte på nytt?";
            // 
            // buttonAvslutt
            // 
            this.buttonAvslutt.Location = new System.Drawing.Point(116, 45);
            this.buttonAvslutt.Name = "buttonAvslutt";
            this.buttonAvslutt.Size = new System.Drawing.Size(75, 23);
            this.buttonAvslutt.TabIndex = 1;
            this.buttonAvslutt.Text = "Avslutt";
            this.buttonAvslutt.UseVisualStyleBackColor = true;
            this.buttonAvslutt.Click += new System.EventHandler(this.buttonAvslutt_Click);
            // 
            // buttonOmstart
            // 
            this.buttonOmstart.Location = new System.Drawing.Point(197, 45);
            this.buttonOmstart.Name = "buttonOmstart";
            this.buttonOmstart.Size = new System.Drawing.Size(75, 23);
            this.buttonOmstart.TabIndex = 2;
            this.buttonOmstart.Text = "Omstart";
            this.buttonOmstart.UseVisualStyleBackColor = true;
            this.buttonOmstart.Click += new System.EventHandler(this.buttonOmstart_Click);
            // 
            // FormAvsluttEllerOmstart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.Add(this.buttonOmstart);
            this.Controls.Add(this.buttonAvslutt);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAvsluttEllerOmstart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SmartCall";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonAvslutt;
        private System.Windows.Forms.Button buttonOmstart;
    }
}
