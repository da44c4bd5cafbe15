/*
 * Holds the choices made in the batch processing wizard: the project, an optional fixed file list,
 * the task template, which files are selected, and sign-in flags. The file list drives Mode and
 * TranslatableFiles, and TranslatableFiles filtered through ShouldSelectByDefault gives the
 * default selection. That selection is rebuilt in the constructors, when a non-null template is
 * set, and when it is read while null. Because the sign-in flags feed ShouldSelectByDefault, they
 * only change the default selection on a later rebuild. CanSelectFile is a looser check that
 * decides which files the user may tick.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public class BatchProcessingWizardDataAdapter : AbstractWizardData, IBatchProcessingWizardDataAdapter
    {
        private readonly IProject _project;
        private readonly ITranslatableFile[] _files;
        /// <summary>
        /// After construction this is never null, since AutoUpdateSelectedFiles always stores an
        /// array; only the setter can make it null again.
        /// </summary>
        private ITranslatableFile[] _selectedFiles;
        private bool _customTaskTemplate;
        private ITaskTemplate _taskTemplate;

        public BatchProcessingWizardDataAdapter(IProject project)
        {
            _project = project ?? throw new ArgumentNullException(nameof(project));
            AutoUpdateSelectedFiles();
        }

        public BatchProcessingWizardDataAdapter(IProject project, ITranslatableFile[] files) : this(project)
        {
            _files = files;
            // Rebuilt here because the chained constructor ran before _files was set, when the
            // list of files was still empty.
            AutoUpdateSelectedFiles();
        }

        #region IWizardData implementation

        public IProject Project => _project;

        /// <inheritdoc />
        public BatchProcessingMode Mode
        {
            get
            {
                // A null or empty file list means the whole project is processed.
                if (_files == null || !_files.Any())
                {
                    return BatchProcessingMode.Project;
                }
                else
                {
                    return BatchProcessingMode.Files;
                }
            }
        }
        /// <inheritdoc />
        public bool AllowInitialSplitTask
        {
            get
            {
                // An empty array counts as project mode here too, as in Mode.
                if (_files != null && _files.Any())
                {
                    return _files.All(tf => tf.TaskFileType == TaskFileType.Bilingual);
                }

                // In project mode, splitting is allowed if the source language has at least one
                // bilingual file.
                var analysisFile = _project.GetTranslatableFiles(_project.SourceLanguage).FirstOrDefault(tf => tf.TaskFileType == TaskFileType.Bilingual);
                return analysisFile != null;
            }
        }
        /// <inheritdoc />
        public TaskFileType[] InitialTaskFileTypes
        {
            get
            {
                // Only null falls back to the project's files; an empty array yields no types at
                // all.
                var files = _files ?? Project.GetTranslatableFiles();

                var typesSet = new System.Collections.Generic.Dictionary<TaskFileType, string>();

                // The Where runs lazily, so each ContainsKey sees the keys added so far; for files
                // typed Bilingual, Bilingual, Native the result holds two types.
                foreach (var file in files.Where(file => !typesSet.ContainsKey(file.TaskFileType)))
                {
                    typesSet[file.TaskFileType] = string.Empty;
                }

                return typesSet.Keys.ToArray();
            }
        }

        public ITranslatableFile[] TranslatableFiles
        {
            get
            {
                if (_files != null && _files.Any())
                {
                    return _files;
                }
                // Without a template in project mode there is nothing to list yet, so the default
                // selection is empty as well.
                if (_taskTemplate == null)
                {
                    return new ITranslatableFile[] { };
                }
                return _project.GetTranslatableFilesForTask(_taskTemplate);
            }
        }

        public ITranslatableFile[] SelectedTranslatableFiles
        {
            get
            {
                if (_selectedFiles != null)
                {
                    return _selectedFiles;
                }

                // Reached only after the setter was given null; the selection is rebuilt from the
                // current files and template.
                AutoUpdateSelectedFiles();
                return _selectedFiles;
            }
            set => _selectedFiles = value;
        }

        public ITaskTemplate TaskTemplate
        {
            get => _taskTemplate;
            set
            {
                _taskTemplate = value;
                if (_taskTemplate != null)
                {
                    // Picking a concrete template clears the custom flag and replaces any manual
                    // selection with the defaults for that template's files.
                    _customTaskTemplate = false;
                    AutoUpdateSelectedFiles();
                }
            }
        }
        public bool CustomTaskTemplate
        {
            get => _customTaskTemplate;
            set
            {
                _customTaskTemplate = value;
                if (_customTaskTemplate)
                {
                    // Choosing a custom template drops the current one, but the selection stays as
                    // it was.
                    _taskTemplate = null;
                }
            }
        }

        /// <summary>
        /// when user cancels the sign in dialog, this flag is set to true
        /// </summary>
        public bool LogonCancelled { get; set; }

        /// <summary>
        /// when user cannot sign in, this flag is set to true
        /// </summary>
        public bool LogonFailed { get; set; }
        /// <summary>
        /// when studio cannot connect to GARLETOR Language Cloud, this flag is set to true
        /// </summary>
        public bool ServerConnectionError { get; set; }

        /// <summary>
        /// means that user is already signed in or signed in successfully
        /// </summary>
        public bool SuccessFullyConnectedAndLoggedOn => !LogonFailed && !LogonCancelled && !ServerConnectionError;

        #endregion

        #region private helper methods

        private void AutoUpdateSelectedFiles()
        {
            _selectedFiles = TranslatableFiles.Where(ShouldSelectByDefault).ToArray();
        }

        private bool ShouldSelectByDefault(ITranslatableFile file)
        {
            var project = Project;

            // local project, all files are selected by default
            if (!project.IsPublished)
            {
                return true;
            }

            // file already canceled, not allow to select it
            if (file.IsCanceled)
            {
                return false;
            }

            // file already cancelled in Studio, only need to update local project file
            if (file.LocalFileState == Garletor.ProjectApi.LocalFileState.ReadOnlySyncedLocal)
            {
                return true;
            }

            // A file not checked out to me, or held read-write locally, is preselected only when
            // the server session is good.
            if (!file.CheckedOutToMe || file.LocalFileState == Garletor.ProjectApi.LocalFileState.ReadWrite)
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

        public bool CanSelectFile(ITranslatableFile file)
        {
            var project = Project;

            // local project, always be able to select all files
            if (!project.IsPublished)
            {
                return true;
            }

            // file already canceled, not allow to select it
            if (file.IsCanceled)
            {
                return false;
            }

            // file already cancelled in Studio, only need to update local project file
            if (file.LocalFileState == Garletor.ProjectApi.LocalFileState.ReadOnlySyncedLocal)
            {
                return true;
            }

            // Unlike ShouldSelectByDefault, a file not checked out to me stays selectable offline;
            // for example, in a published project while not logged on, a file that is not checked
            // out and not read-write is not preselected but can still be ticked.
            if (file.LocalFileState == Garletor.ProjectApi.LocalFileState.ReadWrite && !SuccessFullyConnectedAndLoggedOn)
            {
                return false;
            }

            // Checked out by another user blocks selection only while connected; offline such a
            // file stays selectable.
            if (file.CheckedOutToAnotherUser && SuccessFullyConnectedAndLoggedOn)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
