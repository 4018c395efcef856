namespace Torribex.CTools.Kcl {
    partial class FormObjImporter {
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
            this.pathLabel = new System.Windows.Forms.Label ();
            this.pathTextBox = new System.Windows.Forms.TextBox ();
            this.browseButton = new System.Windows.Forms.Button ();
            this.scaleLabel = new System.Windows.Forms.Label ();
            this.scaleNumericUpDown = new System.Windows.Forms.NumericUpDown ();
            this.swapYZCheckBox = new System.Windows.Forms.CheckBox ();
            this.cullingGroupBox = new System.Windows.Forms.GroupBox ();
            this.clockwiseRadioButton = new System.Windows.Forms.RadioButton ();
            this.counterClockwiseRadioButton = new System.Windows.Forms.RadioButton ();
            this.automaticRadioButton = new System.Windows.Forms.RadioButton ();
            this.okButton = new System.Windows.Forms.Button ();
            this.cancelButton = new System.Windows.Forms.Button ();
            this.objOpenFileDialog = new System.Windows.Forms.OpenFileDialog ();
            ((System.ComponentModel.ISupportInitialize) (this.scaleNumericUpDown)).BeginInit ();
            this.cullingGroupBox.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point (12, 15);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size (26, 13);
            this.pathLabel.TabIndex = 0;
            this.pathLabel.Text = "File:";
            // 
            // pathTextBox
            // 
            this.pathTextBox.Location = new System.Drawing.Point (64, 12);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size (210, 20);
            this.pathTextBox.TabIndex = 1;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point (280, 10);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size (75, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler (this.browseButton_Click);
            // 
            // scaleLabel
            // 
            this.scaleLabel.AutoSize = true;
            this.scaleLabel.Location = new System.Drawing.Point (12, 43);
            this.scaleLabel.Name = "scaleLabel";
            this.scaleLabel.Size = new System.Drawing.Size (37, 13);
            this.scaleLabel.TabIndex = 3;
            this.scaleLabel.Text = "Scale:";
            // 
            // scaleNumericUpDown
            // 
            this.scaleNumericUpDown.DecimalPlaces = 3;
            this.scaleNumericUpDown.Location = new System.Drawing.Point (64, 41);
            this.scaleNumericUpDown.Maximum = new decimal (new int[] { 100000, 0, 0, 0 });
            this.scaleNumericUpDown.Minimum = new decimal (new int[] { 1, 0, 0, 196608 });
            this.scaleNumericUpDown.Name = "scaleNumericUpDown";
            this.scaleNumericUpDown.Size = new System.Drawing.Size (100, 20);
            this.scaleNumericUpDown.TabIndex = 4;
            this.scaleNumericUpDown.Value = new decimal (new int[] { 1, 0, 0, 0 });
            // 
            // swapYZCheckBox
            // 
            this.swapYZCheckBox.AutoSize = true;
            this.swapYZCheckBox.Location = new System.Drawing.Point (180, 42);
            this.swapYZCheckBox.Name = "swapYZCheckBox";
            this.swapYZCheckBox.Size = new System.Drawing.Size (90, 17);
            this.swapYZCheckBox.TabIndex = 5;
            this.swapYZCheckBox.Text = "Swap Y and Z";
            // 
            // cullingGroupBox
            // 
            this.cullingGroupBox.Controls.Add (this.clockwiseRadioButton);
            this.cullingGroupBox.Controls.Add (this.counterClockwiseRadioButton);
            this.cullingGroupBox.Controls.Add (this.automaticRadioButton);
            this.cullingGroupBox.Location = new System.Drawing.Point (12, 70);
            this.cullingGroupBox.Name = "cullingGroupBox";
            this.cullingGroupBox.Size = new System.Drawing.Size (343, 48);
            this.cullingGroupBox.TabIndex = 6;
            this.cullingGroupBox.TabStop = false;
            this.cullingGroupBox.Text = "Culling";
            // 
            // clockwiseRadioButton
            // 
            this.clockwiseRadioButton.AutoSize = true;
            this.clockwiseRadioButton.Location = new System.Drawing.Point (9, 20);
            this.clockwiseRadioButton.Name = "clockwiseRadioButton";
            this.clockwiseRadioButton.Size = new System.Drawing.Size (73, 17);
            this.clockwiseRadioButton.TabIndex = 0;
            this.clockwiseRadioButton.Text = "Clockwise";
            // 
            // counterClockwiseRadioButton
            // 
            this.counterClockwiseRadioButton.AutoSize = true;
            this.counterClockwiseRadioButton.Location = new System.Drawing.Point (100, 20);
            this.counterClockwiseRadioButton.Name = "counterClockwiseRadioButton";
            this.counterClockwiseRadioButton.Size = new System.Drawing.Size (115, 17);
            this.counterClockwiseRadioButton.TabIndex = 1;
            this.counterClockwiseRadioButton.Text = "Counter-clockwise";
            // 
            // automaticRadioButton
            // 
            this.automaticRadioButton.AutoSize = true;
            this.automaticRadioButton.Checked = true;
            this.automaticRadioButton.Location = new System.Drawing.Point (240, 20);
            this.automaticRadioButton.Name = "automaticRadioButton";
            this.automaticRadioButton.Size = new System.Drawing.Size (72, 17);
            this.automaticRadioButton.TabIndex = 2;
            this.automaticRadioButton.TabStop = true;
            this.automaticRadioButton.Text = "Automatic";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point (199, 128);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size (75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler (this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point (280, 128);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size (75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            // 
            // objOpenFileDialog
            // 
            this.objOpenFileDialog.Filter = "obj files (*.obj)|*.obj|All files|*.*";
            // 
            // FormObjImporter
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size (367, 163);
            this.Controls.Add (this.cancelButton);
            this.Controls.Add (this.okButton);
            this.Controls.Add (this.cullingGroupBox);
            this.Controls.Add (this.swapYZCheckBox);
            this.Controls.Add (this.scaleNumericUpDown);
            this.Controls.Add (this.scaleLabel);
            this.Controls.Add (this.browseButton);
            this.Controls.Add (this.pathTextBox);
            this.Controls.Add (this.pathLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormObjImporter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Wavefront OBJ";
            ((System.ComponentModel.ISupportInitialize) (this.scaleNumericUpDown)).EndInit ();
            this.cullingGroupBox.ResumeLayout (false);
            this.cullingGroupBox.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();

        }

        #endregion

        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.TextBox pathTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Label scaleLabel;
        private System.Windows.Forms.NumericUpDown scaleNumericUpDown;
        private System.Windows.Forms.CheckBox swapYZCheckBox;
        private System.Windows.Forms.GroupBox cullingGroupBox;
        private System.Windows.Forms.RadioButton clockwiseRadioButton;
        private System.Windows.Forms.RadioButton counterClockwiseRadioButton;
        private System.Windows.Forms.RadioButton automaticRadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.OpenFileDialog objOpenFileDialog;
    }
}
