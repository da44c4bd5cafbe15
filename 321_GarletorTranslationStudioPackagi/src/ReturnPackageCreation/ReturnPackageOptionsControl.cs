/*
 * A plain Windows Forms control that keeps the package path and the comment in two text boxes. Its
 * properties read and write the boxes' text directly, so the values live here until the options
 * page copies them.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's options: the package file and the comment that goes with it.
    /// </summary>
    public class ReturnPackageOptionsControl : UserControl, IWizardControl
    {
        private readonly TextBox _packageFilePathTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _commentTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };

        public ReturnPackageOptionsControl()
        {
            // The controls are added in the reverse of their on-screen order because Windows Forms
            // docks the last-added control first. The package file label ends up at the top, then
            // the path box, then the comment label, and the Fill comment box takes the remaining
            // space.
            Controls.Add(_commentTextBox);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = StringResources.ReturnPackageOptions_Comment });
            Controls.Add(_packageFilePathTextBox);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = StringResources.ReturnPackageOptions_PackageFile });
        }

        public string PackageFilePath
        {
            get => _packageFilePathTextBox.Text;
            set => _packageFilePathTextBox.Text = value;
        }

        public string Comment
        {
            get => _commentTextBox.Text;
            set => _commentTextBox.Text = value;
        }
    }
}
