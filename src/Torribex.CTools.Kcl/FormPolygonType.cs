using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Torribex.CTools.Brres.ObjModel;

namespace Torribex.CTools.Kcl {
    /// <summary>
    /// Lists the default name and the names of the model's g and o statements, and takes a
    /// collision type, in hex, for each. A name left blank gets no type, and its faces are left out.
    /// </summary>
    public partial class FormPolygonType : Form {
        public Dictionary<string, ushort> Mapping { get; private set; }

        public FormPolygonType (ModelObj model, string defaultName) {
            InitializeComponent();

            this.Mapping = new Dictionary<string, ushort>();

            List<string> names = new List<string>();
            names.Add(defaultName);
            foreach (ModelObjCommand command in model.Data) {
                if ((command.Instruction == ModelObjInstruction.g || command.Instruction == ModelObjInstruction.o) && !names.Contains(command.ArgumentString))
                    names.Add(command.ArgumentString);
            }

            foreach (string name in names)
                this.typesDataGridView.Rows.Add(name, "");
        }

        private void okButton_Click (object sender, EventArgs e) {
            this.typesDataGridView.EndEdit();
            this.Mapping.Clear();

            foreach (DataGridViewRow row in this.typesDataGridView.Rows) {
                string name = (string)row.Cells[0].Value;
                string text = Convert.ToString(row.Cells[1].Value).Trim();
                ushort type;

                if (text.Length == 0)
                    continue;

                if (!ushort.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out type)) {
                    MessageBox.Show(Program.GetString("MessageInvalidType", text, name), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                this.Mapping[name] = type;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
