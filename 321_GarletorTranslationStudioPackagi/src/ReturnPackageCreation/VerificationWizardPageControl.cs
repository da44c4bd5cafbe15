/*
 * Lists each selected task file of the return package wizard data in a list box that fills the
 * control, as its file name followed by its language's display name in parentheses; setting Data
 * rebuilds the list.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's verification page: the files that are verified before the package is made.
    /// </summary>
    public class VerificationWizardPageControl : UserControl, IWizardControl
    {
        private readonly ListBox _filesList = new ListBox { Dock = DockStyle.Fill };
        private ICreateReturnPackageWizardData _data;

        public VerificationWizardPageControl()
        {
            Controls.Add(_filesList);
        }

        public ICreateReturnPackageWizardData Data
        {
            get => _data;
            set
            {
                _data = value;
                // Clearing first means a later assignment replaces the earlier entries instead of
                // appending to them.
                _filesList.Items.Clear();
                foreach (var taskFile in _data.SelectedTaskFiles)
                {
                    // Entries read like "report.docx (German)"; repeated files are not merged.
                    _filesList.Items.Add(taskFile.ProjectFile.Filename + " (" + taskFile.ProjectFile.Language.DisplayName + ")");
                }
            }
        }
    }
}
