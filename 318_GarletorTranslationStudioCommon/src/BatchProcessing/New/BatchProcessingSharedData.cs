/*
 * Holds the state that the batch-processing wizard pages share: the project, an optional explicit
 * file list, the chosen task template, the selected files and the outcome of the server logon.
 * When explicit files are given, the wizard works in Files mode over exactly those files;
 * otherwise it works in Project mode, and the file list comes from the project for the current
 * template. AutoUpdateSelectedFiles rebuilds the selection from ShouldSelectByDefault at
 * construction and whenever a non-null template is assigned, while CanSelectFile applies a looser
 * rule for which files a user may tick. The logon flags start false, so a successful connection is
 * assumed until a page records otherwise, and changing only the flags does not rebuild the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	internal class BatchProcessingSharedData : IBatchProcessingSharedData
	{
		/// <summary>
		/// The caller's explicit files; null or empty means Project mode, and every member below
		/// checks for both cases.
		/// </summary>
		private readonly ITranslatableFile[] _files;

        private bool _customTaskTemplate;
        private ITaskTemplate _taskTemplate;
        private ITranslatableFile[] _selectedFiles;

        /// <summary>
        /// files may be null, but project may not. No template is set yet at this point, so in
        /// Project mode the initial selection is an empty array.
        /// </summary>
        public BatchProcessingSharedData(IProject project, ITranslatableFile[] files)
        {
            _files = files;
            Project = project ?? throw new ArgumentNullException(nameof(project));
            AutoUpdateSelectedFiles();
        }

        #region IBatchProcessingSharedData implementation

        /// <summary>
        /// With explicit files, splitting is allowed only if every file is bilingual; without them,
        /// it is allowed if any source-language file of the project is bilingual. Example: one
        /// bilingual explicit file plus one of another type gives false.
        /// </summary>
        public bool AllowInitialSplitTask => _files != null && _files.Any()
           ? _files.All(tf => tf.TaskFileType == TaskFileType.Bilingual)
           : Project.GetTranslatableFiles(Project.SourceLanguage)
               .FirstOrDefault(tf => tf.TaskFileType == TaskFileType.Bilingual) != null;

        public ITranslatableFile[] SelectedTranslatableFiles
        {
            get
            {
                // This is null only after the setter was given null; the getter then rebuilds the
                // default selection rather than returning null, since AutoUpdateSelectedFiles
                // always stores an array.
                if (_selectedFiles != null)
                {
                    return _selectedFiles;
                }

                AutoUpdateSelectedFiles();
                return _selectedFiles;
            }
            set => _selectedFiles = value;
        }

        /// <summary>
        /// Server connection data is needed when processing published projects
        /// Used to store the login state as different pages needs this but we want to only logon once
        /// </summary>
        public bool LogonFailed { get; set; }
        public bool LogonCancelled { get; set; }
        public bool ServerConnectionError { get; set; }

        /// <summary>
        /// This is true whenever none of the three failure flags is set, including before any logon
        /// has been attempted.
        /// </summary>
        public bool SuccessFullyConnectedAndLoggedOn => !LogonFailed && !LogonCancelled && !ServerConnectionError;

        #endregion

        #region IBatchProcessingWizardDataProvider implementation

        public IProject Project { get; }

        public BatchProcessingMode Mode => _files == null || !_files.Any()
                ? BatchProcessingMode.Project
                : BatchProcessingMode.Files;

        public TaskFileType[] InitialTaskFileTypes
        {
            get
            {
                // Collects the distinct TaskFileType values of the explicit files, or of all
                // project files when there are none. The dictionary is used only as a set, and its
                // string values are never read.
                var projectFiles = _files ?? Project.GetTranslatableFiles();
                var typesSet = new Dictionary<TaskFileType, string>();
                foreach (var file in projectFiles.Where(file => !typesSet.ContainsKey(file.TaskFileType)))
                {
                    typesSet[file.TaskFileType] = string.Empty;
                }

                return typesSet.Keys.ToArray();
            }
        }

        #endregion

        /// <summary>
        /// We have to rely on this internal property because
        /// TaskTemplate persist the identity, while different instances could have different CustomProperties
        /// So cannot compare by reference
        /// </summary>
        public bool CustomTaskTemplate
        {
            get => _customTaskTemplate;
            // Setting true discards the chosen template, so TaskTemplate reads null until a new
            // one is assigned; setting false leaves the template unchanged.
            set
            {
                _customTaskTemplate = value;
                if (_customTaskTemplate)
                {
                    _taskTemplate = null;
                }
            }
        }

        public ITaskTemplate TaskTemplate
        {
            get => _taskTemplate;
            // A non-null template clears the custom flag and replaces any manual selection with
            // the default selection for that template; assigning null changes neither the flag nor
            // the selection.
            set
            {
                _taskTemplate = value;
                if (_taskTemplate != null)
                {
                    _customTaskTemplate = false;
                    AutoUpdateSelectedFiles();
                }
            }
        }

        public ITranslatableFile[] TranslatableFiles
        {
            get
            {
                // Explicit files take priority whatever the template is; in Project mode with no
                // template, the result is an empty array.
                if (_files != null && _files.Any())
                {
                    return _files;
                }

                return _taskTemplate == null
                    ? new ITranslatableFile[0]
                    : Project.GetTranslatableFilesForTask(_taskTemplate);
            }
        }

        private void AutoUpdateSelectedFiles()
        {
            _selectedFiles = TranslatableFiles.Where(ShouldSelectByDefault).ToArray();
        }

        /// <summary>
        /// In an unpublished project every file is selected. In a published project, canceled files
        /// and files checked out to another user are left out, and checked-in child files are kept.
        /// Files not checked out to me, or with a source update pending, are kept only after a
        /// successful logon.
        /// </summary>
        private bool ShouldSelectByDefault(ITranslatableFile file)
        {
            if (!Project.IsPublished)
            {
                return true;
            }

            if (file.IsCanceled)
            {
                return false;
            }

            if (file.LocalFileState == LocalFileState.CheckedInChildFile)
            {
                return true;
            }

            if (!file.CheckedOutToMe ||
				file.LocalFileState == LocalFileState.SourceUpdateAvailable)
			{
				if (!SuccessFullyConnectedAndLoggedOn)
				{
					return false;
				}
            }

            if (file.CheckedOutToAnotherUser)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looser than ShouldSelectByDefault: a file checked out to another user stays selectable
        /// when not logged on, and a file not checked out to me needs a logon only when a source
        /// update is pending.
        /// </summary>
        public bool CanSelectFile(ITranslatableFile file)
        {
            // Only apply marks if the project is published, otherwise can select them all
            if (!Project.IsPublished)
            {
                return true;
            }

            // Do NOT allow to select canceled files
            if (file.IsCanceled)
            {
                return false;
            }

            if (file.LocalFileState == LocalFileState.CheckedInChildFile)
            {
                return true;
            }

            // Can NOT check out
            if (file.LocalFileState == LocalFileState.SourceUpdateAvailable &&
                !SuccessFullyConnectedAndLoggedOn)
            {
                return false;
            }

            if (file.CheckedOutToAnotherUser &&
                SuccessFullyConnectedAndLoggedOn)
            {
                return false;
            }

            return true;
        }
	}
}
