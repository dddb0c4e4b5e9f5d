namespace ZenneLin
{
    partial class FormLimeNotat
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
            this.textBoxNotat = new System.Windows.Forms.TextBox();
            this.buttonLagre = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxNotat
            // 
            this.textBoxNotat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNotat.Location = new System.Drawing.Point(0, 0);
            this.textBoxNotat.Multiline = true;
            this.textBoxNotat.Name = "textBoxNotat";
            this.textBoxNotat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNotat.Size = new System.Drawing.Size(384, 161);
            this.textBoxNotat.TabIndex = 0;
            // 
            // buttonLagre
            // 
            this.buttonLagre.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonLagre.Location = new System.Drawing.Point(0, 161);
            this.buttonLagre.Name = "buttonLagre";
            this.buttonLagre.Size = new System.Drawing.Size(384, 25);
            this.buttonLagre.TabIndex = 1;
            this.buttonLagre.Text = "Lagre";
            this.buttonLagre.UseVisualStyleBackColor = true;
            this.buttonLagre.Click += new System.EventHandler(this.buttonLagre_Click);
            // 
            // FormLimeNotat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 186);
            this.Controls.Add(this.textBoxNotat);
            this.Controls.Add(this.buttonLagre);
            this.Name = "FormLimeNotat";
            this.Text = "Notat på samtalen";
            this.Load += new System.EventHandler(this.FormLimeNotat_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxNotat;
        private System.Windows.Forms.Button buttonLagre;
    }
}
