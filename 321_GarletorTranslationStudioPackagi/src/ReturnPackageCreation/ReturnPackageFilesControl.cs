using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// The return package wizard's files: each task file (its name, language and task), checked when it goes into the
    /// package.
    /// </summary>
    public class ReturnPackageFilesControl : UserControl, IWizardControl
    {
        private readonly CheckedListBox _filesList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private ITaskFile[] _taskFiles = new ITaskFile[0];

        public ReturnPackageFilesControl()
        {
            Controls.Add(_filesList);
        }

        /// <summary>Lists the task files, checking the selected ones.</summary>
        public void SetFiles(ITaskFile[] taskFiles, ITaskFile[] selectedTaskFiles)
        {
            _taskFiles = taskFiles;
            _filesList.Items.Clear();
            foreach (var taskFile in taskFiles)
            {
                _filesList.Items.Add(taskFile.ProjectFile.Filename + " (" + taskFile.ProjectFile.Language.DisplayName + ", " + taskFile.Task.Name + ")",
                    selectedTaskFiles.Contains(taskFile));
            }
        }

        public ITaskFile[] CheckedTaskFiles => _filesList.CheckedIndices.Cast<int>().Select(index => _taskFiles[index]).ToArray();
    }
}
