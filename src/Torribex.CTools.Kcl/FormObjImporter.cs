/*
 * Browse only fills the path box. OK checks that the file exists, then parses and validates it,
 * and on failure shows a warning or the validation error and leaves the dialog open. Only a valid
 * model sets the public properties and DialogResult, which closes the modal dialog, so callers
 * read them after ShowDialog returns OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Torribex.CTools.Brres.ObjModel;

namespace Torribex.CTools.Kcl {
    /// <summary>
    /// Chooses the OBJ file to import and how: its scale, whether Y and Z swap, and the culling.
    /// OK reads and validates the model, and the dialog stays open until it is valid.
    /// </summary>
    public partial class FormObjImporter : Form {
        public string Path { get; internal set; }
        public ModelObj Model { get; internal set; }
        public float ScaleValue { get; internal set; }
        public bool SwapYZ { get; internal set; }
        public bool CullClockwise { get; internal set; }
        public bool CullAutomatic { get; internal set; }

        public FormObjImporter () {
            InitializeComponent();
        }

        private void browseButton_Click (object sender, EventArgs e) {
            if (this.objOpenFileDialog.ShowDialog() == DialogResult.OK)
                this.pathTextBox.Text = this.objOpenFileDialog.FileName;
        }

        private void okButton_Click (object sender, EventArgs e) {
            if (!File.Exists(this.pathTextBox.Text)) {
                MessageBox.Show(Program.GetString("MessageObjNoFile"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ModelObj model = new ModelObj(File.ReadAllText(this.pathTextBox.Text));
            string error;
            if (!model.Validate(out error)) {
                MessageBox.Show(error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Nothing is copied before this point, so a cancelled dialog leaves Model null,
            // ScaleValue 0 and every flag false.
            this.Path = this.pathTextBox.Text;
            this.Model = model;
            this.ScaleValue = (float)this.scaleNumericUpDown.Value;
            this.SwapYZ = this.swapYZCheckBox.Checked;
            // Counter-clockwise shows as both flags false, clockwise as CullClockwise alone, and
            // Automatic, checked by default, as CullAutomatic alone.
            this.CullClockwise = this.clockwiseRadioButton.Checked;
            this.CullAutomatic = this.automaticRadioButton.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
