/*
 * View model that wraps one IProjectFile for the add-files list. It exposes the file's name,
 * formatted size, icon, file type, type id and a localized usage string. For a merged file it also
 * holds a child ProjectFile for each child file, built at construction with the same services.
 * ChangeFileType maps a localized usage string back to a FileRole and hands the file to
 * IChangeFileTypeService. A callback sends that service's messages to IMessageService by level.
 * The remove command does not change the file list itself; it publishes
 * RemoveFileFromMergedFileEvent for the selected child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectFile : ObservableObject
    {
        #region private

        private bool _isSelected;
        private bool _isMergedFile;
        private string _usage;
        private ProjectFile _selectedMergedProjectFile;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        /// <summary>
        /// The same list instance is handed to every child wrapper, so all rows share one set of
        /// usage choices.
        /// </summary>
        private readonly List<string> _fileUsageValues;
        private readonly IChangeFileTypeService _changeFileTypeService;
        private readonly ProjectFileImageProvider _imageProvider;
        /// <summary>
        /// Filled only for merged files; for any other file it stays empty.
        /// </summary>
        private readonly List<ProjectFile> _childFiles = new List<ProjectFile>();

        #endregion

        #region constructor

        public ProjectFile(IProjectFile projectFile, IEventAggregator eventAggregator, IMessageService messageService,
            List<string> fileUsageValues, IChangeFileTypeService changeFileTypeService)
        {
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _fileUsageValues = fileUsageValues;
            _changeFileTypeService = changeFileTypeService;

            // -> Model
            File = projectFile;
            // <-

            RemoveMergedFileCommand = new DelegateCommand(RemoveMergedFile);

            _imageProvider = new ProjectFileImageProvider();
            _isSelected = false;
            // Translatable, Localizable and Reference map to their localized strings; any other
            // role falls back to its enum name.
            _usage = GetLocalizableFileRole(projectFile.FileRole);
            // Must run after the service fields are assigned, because child wrappers are built
            // from them.
            DetermineMergedFileInfo();
        }

        private void DetermineMergedFileInfo()
        {
            IMergedTranslatableFile mergedTranslatableFile = File as IMergedTranslatableFile;
            // mergedTranslatableFile is null for a non-merged file, but it is only dereferenced
            // inside the IsMergedFile branch.
            _isMergedFile = File is IMergedTranslatableFile;

            if (IsMergedFile)
            {
                // Each child is wrapped through this same constructor, so a child that is itself
                // merged gets its own ChildFiles.
                _childFiles.AddRange(mergedTranslatableFile.ChildFiles.Select(f => new ProjectFile(f, _eventAggregator, _messageService, _fileUsageValues, _changeFileTypeService)));
            }
        }
        #endregion

        #region public properties
        public List<string> FileUsageValues => _fileUsageValues;
        public DelegateCommand RemoveMergedFileCommand { get; }

        // Model
        public IProjectFile File { get; }
        //<-

        public ImageSource ImageSource
        {
            get
            {
                // Builds a new image on every read; it is null when no icon can be found.
                return _imageProvider.GetImageSource(File);
            }
        }

        public virtual string FileName => File.Filename;

        public string Size
        {
            get
            {
                // A null File counts as 0 bytes before formatting.
                long filesize = File?.Size ?? 0;
                return FileSizeFormatter.FormatFileSize(filesize);
            }
        }

        public string Usage
        {
            get => _usage;

            set
            {
                if (_usage == value)
                    return;

                _usage = value;
                // The setter only stores the string and raises notifications; it does not call
                // ChangeFileType.
                OnPropertyChanged("Usage");

                // FileType and FileTypeIdentifier are read from File, so bindings are told to read
                // them again after a usage change.
                OnPropertyChanged("FileType");
                OnPropertyChanged("FileTypeIdentifier");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;

                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public string FileType
        {
            get
            {
                // Falls back to the localized "no filter definition" text when File or its filter
                // definition is null.
                return File?.FilterDefinition?.FileTypeInformation.FileTypeName.Content ?? StringResources.FileListControl_NoFilterDefinition;
            }
        }

        public string FileTypeIdentifier
        {
            get
            {
                return File?.FilterDefinition?.FileTypeInformation.FileTypeDefinitionId.Id ?? StringResources.FileListControl_NoFilterDefinition;
            }
        }
        public bool IsMergedFile
        {
            get { return _isMergedFile; }
        }

        public List<ProjectFile> ChildFiles => _childFiles;

        public ProjectFile SelectedMergedFile
        {
            get { return _selectedMergedProjectFile; }
            set
            {
                if (_selectedMergedProjectFile == value) return;
                _selectedMergedProjectFile = value;
                OnPropertyChanged(nameof(SelectedMergedFile));
            }
        }

        /// <summary>
        /// Wraps File in a one-item list and returns the service's verdict.
        /// ChangeFileTypeConfirmationService keeps the ComboBox choice when this returns true and
        /// rolls it back when it returns false. Usage itself is not updated here.
        /// </summary>
        public bool ChangeFileType(string newUsage)
        {
            var selectedFiles = new List<IProjectFile> { File };
            Action<string, Garletor.ProjectApi.MessageLevel> gui =
                  (string message, Garletor.ProjectApi.MessageLevel level) =>
                  {
                      // Message levels other than Information, Warning and Error are dropped
                      // without being shown.
                      switch (level)
                      {
                          case Garletor.ProjectApi.MessageLevel.Information:
                              _messageService.ShowInformation(message);
                              break;
                          case Garletor.ProjectApi.MessageLevel.Warning:
                              _messageService.ShowWarning(message);
                              break;
                          case Garletor.ProjectApi.MessageLevel.Error:
                              _messageService.ShowError(message);
                              break;
                      }
                  };
            // A string that matches none of the three usage strings becomes FileRole.Unknown and
            // is still passed to the service.
            FileRole newFileRole = GetNewFileRole(newUsage);
            return _changeFileTypeService.Change(selectedFiles, newFileRole, gui);
        }

        public override string ToString()
        {
            // Returns the same automation name for every row, not the file name.
            return StringResources.ProjectFile_AutomationName;
        }

        #endregion

        #region private methods

        private void RemoveMergedFile()
        {
            // SelectedMergedFile is null when no child is selected, and the event is published
            // with that null.
            _eventAggregator.Publish(new RemoveFileFromMergedFileEvent(SelectedMergedFile));
        }

        private FileRole GetNewFileRole(string value)
        {
            // string.Equals here is an exact, case-sensitive ordinal match against the localized
            // text.
            if (value.Equals(StringResources.OneStep_FileUsage_Translatable))
                return FileRole.Translatable;

            if (value.Equals(StringResources.OneStep_FileUsage_Localizable))
                return FileRole.Localizable;

            if (value.Equals(StringResources.OneStep_FileUsage_Reference))
                return FileRole.Reference;

            // For example, an unmapped role shown by GetLocalizableFileRole as its enum name comes
            // back here as Unknown, unless that name happens to equal one of the three strings.
            return FileRole.Unknown;
        }

        private static string GetLocalizableFileRole(FileRole fileRole)
        {
            switch (fileRole)
            {
                case FileRole.Translatable:
                    return StringResources.OneStep_FileUsage_Translatable;
                case FileRole.Localizable:
                    return StringResources.OneStep_FileUsage_Localizable;
                case FileRole.Reference:
                    return StringResources.OneStep_FileUsage_Reference;
                default:
                    return fileRole.ToString();
            }
        }
        #endregion
    }
}
