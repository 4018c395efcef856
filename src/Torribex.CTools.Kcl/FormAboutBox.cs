/*
 * Fills the title and labels once, at construction, from the tool's details.
 */
using System.Windows.Forms;

namespace Torribex.CTools.Kcl {
    /// <summary>
    /// Shows the tool's name, version, author and description.
    /// </summary>
    public partial class FormAboutBox : Form {
        public FormAboutBox () {
            InitializeComponent();

            // InitializeComponent must run first, because it creates the labels that are set
            // below.
            Tool tool = ToolInfo.Tool;
            this.Text = "About " + tool.Name;
            this.nameLabel.Text = tool.Name;
            this.versionLabel.Text = "Version " + tool.Version;
            this.authorLabel.Text = tool.Author;
            this.descriptionLabel.Text = tool.Description;
        }
    }
}
