/*
 * Shows read-only properties of an imported project package in a table of text boxes. Setting
 * Project fills in the name, the customer and the first manual task's details. It then sums file
 * and word counts over the files of all manual tasks, which GetPackageFiles combines. Word counts
 * come from a ProjectPackageStatistics instance created in the constructor. ShowAnalysisResults is
 * read only inside the Project setter, so it must be set before Project to take effect.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    public partial class ProjectPackagePropertiesControl : UserControl
    {
        #region Private fields

        private PackageType _packageTypeValue;
        private readonly IProjectPackageStatistics _projectPackageStatistics;
        private IProject _project;

        #endregion

        #region Construction / Initialisation

        public ProjectPackagePropertiesControl()
        {
            // Word counts are shown by default; callers clear this before assigning Project to
            // hide them.
            ShowAnalysisResults = true;
            _projectPackageStatistics = new ProjectPackageStatistics();
            InitializeComponent();
        }

        #endregion

        #region Properties

        public PackageType PackageType
        {
            get => _packageTypeValue;
            set
            {
                _packageTypeValue = value;
                // The display text is looked up from the resource named PackageType_ followed by
                // the enum value's name.
                _packageTextBox.Text = StringResources.ResourceManager.GetString("PackageType_" + _packageTypeValue);
            }
        }

        public bool ShowAnalysisResults { get; set; }

        [Browsable(false)]
        [DefaultValue(null)]
        public IProject Project
        {
            get => _project;
            set
            {
                _project = value;

                _projectTextBox.Text = _project.Name;
                _customerTextBox.Text = ProjectUtil.FormatCustomer(_project.Customer);
                // The task, due date and assignee fields come only from the first manual task; the
                // task name falls back to its first template's name when null.
                _taskTextBox.Text = _project.ManualTasks[0].Name ?? _project.ManualTasks[0].TaskTemplates[0].Name;
                _dueDateTextBox.Text = ProjectUtil.FormatDueDate(_project.ManualTasks[0].DueDate);
                _assignedByTextBox.Text = _project.ManualTasks[0].AssignedBy.GetDisplayName();
                _assignedToTextBox.Text = _project.ManualTasks[0].AssignedTo.GetDisplayName();

                // get package files
                ITaskFile[] packageFiles = GetPackageFiles(_project.ManualTasks);

                int filesCount = 0;
                int totalWords = 0;
                int untranslatedWords = 0;
                int unreviewedWords = 0;
                foreach (ITaskFile projectInfoIncludedFile in packageFiles)
                {
                    // Only translatable files are counted. A translatable file whose ProjectFile
                    // is not an ITranslatableFile adds to the file count but adds no words. For
                    // example, files of 100 and 50 words plus one reference file give 2 files and
                    // 150 total words.
                    if (projectInfoIncludedFile.Purpose == FilePurpose.Translatable)
                    {
                        filesCount += 1;
                        var translatableFile = projectInfoIncludedFile.ProjectFile as ITranslatableFile;
                        if (translatableFile != null)
                        {
                            totalWords += _projectPackageStatistics.GetTotalWords(translatableFile);
                            untranslatedWords +=
                                _projectPackageStatistics.GetUntranslatedWords(translatableFile);
                            unreviewedWords += _projectPackageStatistics.GetUnreviewedWords(translatableFile);
                        }
                    }
                }

                _filesTextBox.Text = filesCount.ToString(CultureInfo.CurrentCulture);
                _totalWordsTextBox.Text = totalWords.ToString(CultureInfo.CurrentCulture);
                _untranslatedWordsTextBox.Text = untranslatedWords.ToString(CultureInfo.CurrentCulture);
                _unreviewedWordsTextBox.Text = unreviewedWords.ToString(CultureInfo.CurrentCulture);

                if (!ShowAnalysisResults)
                {
                    // The counts are still computed, but the three word boxes are replaced by a
                    // not-available message while the file count stays shown.
                    _totalWordsTextBox.Text = _untranslatedWordsTextBox.Text =
                        _unreviewedWordsTextBox.Text = StringResources.OpenPackageWizard_FileStatisticsNotAvailable;
                }
            }
        }

        private ITaskFile[] GetPackageFiles(IManualTask[] manualTasks)
        {
            // A null or empty task array yields an empty file list.
            if (manualTasks == null || !manualTasks.Any())
            {
                return new ITaskFile[0];
            }

            // grab the files
            var res = manualTasks[0].Files.AsEnumerable();
            for (int i = 1; i < manualTasks.Length; i++)
            {
                // Union drops duplicates by default equality, so a file shared by several tasks is
                // counted once only when its objects compare equal.
                res = res.Union(manualTasks[i].Files);
            }

            return res.ToArray();
        }

        public string Comment
        {
            get => _commentTextBox.Text;
            set => _commentTextBox.Text = value;
        }

        #endregion
    }
}
