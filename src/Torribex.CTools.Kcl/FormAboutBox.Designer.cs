namespace Torribex.CTools.Kcl {
    partial class FormAboutBox {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            this.nameLabel = new System.Windows.Forms.Label ();
            this.versionLabel = new System.Windows.Forms.Label ();
            this.authorLabel = new System.Windows.Forms.Label ();
            this.descriptionLabel = new System.Windows.Forms.Label ();
            this.okButton = new System.Windows.Forms.Button ();
            this.SuspendLayout ();
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.nameLabel.Location = new System.Drawing.Point (12, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size (320, 23);
            this.nameLabel.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point (12, 38);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size (320, 17);
            this.versionLabel.TabIndex = 1;
            // 
            // authorLabel
            // 
            this.authorLabel.Location = new System.Drawing.Point (12, 58);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new System.Drawing.Size (320, 17);
            this.authorLabel.TabIndex = 2;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point (12, 84);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size (320, 48);
            this.descriptionLabel.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point (257, 140);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size (75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            // 
            // FormAboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size (344, 175);
            this.Controls.Add (this.okButton);
            this.Controls.Add (this.descriptionLabel);
            this.Controls.Add (this.authorLabel);
            this.Controls.Add (this.versionLabel);
            this.Controls.Add (this.nameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout (false);

        }

        #endregion

        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label authorLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Button okButton;
    }
}
