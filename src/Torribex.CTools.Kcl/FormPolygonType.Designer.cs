namespace Torribex.CTools.Kcl {
    partial class FormPolygonType {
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
            this.typesDataGridView = new System.Windows.Forms.DataGridView ();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.okButton = new System.Windows.Forms.Button ();
            this.cancelButton = new System.Windows.Forms.Button ();
            ((System.ComponentModel.ISupportInitialize) (this.typesDataGridView)).BeginInit ();
            this.SuspendLayout ();
            // 
            // typesDataGridView
            // 
            this.typesDataGridView.AllowUserToAddRows = false;
            this.typesDataGridView.AllowUserToDeleteRows = false;
            this.typesDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.typesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.typesDataGridView.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.TypeColumn});
            this.typesDataGridView.Location = new System.Drawing.Point (12, 12);
            this.typesDataGridView.Name = "typesDataGridView";
            this.typesDataGridView.RowHeadersVisible = false;
            this.typesDataGridView.Size = new System.Drawing.Size (343, 200);
            this.typesDataGridView.TabIndex = 0;
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Group";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 220;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type (hex)";
            this.TypeColumn.Name = "TypeColumn";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point (199, 218);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size (75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler (this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point (280, 218);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size (75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // FormPolygonType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size (367, 253);
            this.Controls.Add (this.cancelButton);
            this.Controls.Add (this.okButton);
            this.Controls.Add (this.typesDataGridView);
            this.MinimizeBox = false;
            this.Name = "FormPolygonType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Collision Types";
            ((System.ComponentModel.ISupportInitialize) (this.typesDataGridView)).EndInit ();
            this.ResumeLayout (false);

        }

        #endregion

        private System.Windows.Forms.DataGridView typesDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
