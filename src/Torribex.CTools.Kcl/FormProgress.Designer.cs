namespace Torribex.CTools.Kcl {
    partial class FormProgress {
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
            this.taskLabel = new System.Windows.Forms.Label ();
            this.taskProgressBar = new System.Windows.Forms.ProgressBar ();
            this.SuspendLayout ();
            // 
            // taskLabel
            // 
            this.taskLabel.Location = new System.Drawing.Point (12, 9);
            this.taskLabel.Name = "taskLabel";
            this.taskLabel.Size = new System.Drawing.Size (320, 20);
            this.taskLabel.TabIndex = 0;
            // 
            // taskProgressBar
            // 
            this.taskProgressBar.Location = new System.Drawing.Point (12, 32);
            this.taskProgressBar.Name = "taskProgressBar";
            this.taskProgressBar.Size = new System.Drawing.Size (320, 23);
            this.taskProgressBar.TabIndex = 1;
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size (344, 67);
            this.ControlBox = false;
            this.Controls.Add (this.taskProgressBar);
            this.Controls.Add (this.taskLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout (false);

        }

        #endregion

        private System.Windows.Forms.Label taskLabel;
        private System.Windows.Forms.ProgressBar taskProgressBar;
    }
}
