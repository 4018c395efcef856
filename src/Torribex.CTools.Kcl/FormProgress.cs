using System.Windows.Forms;

namespace Torribex.CTools.Kcl {
    /// <summary>
    /// Shows the task that the background worker runs and how far it got.
    /// </summary>
    public partial class FormProgress : Form {
        public FormProgress () {
            InitializeComponent();
        }

        public void SetTask (string task) {
            this.Text = task;
            this.taskLabel.Text = task;
            this.taskProgressBar.Value = 0;
        }

        public void SetProgress (int percent, string text) {
            this.taskProgressBar.Value = percent;
            this.taskLabel.Text = text;
        }
    }
}
