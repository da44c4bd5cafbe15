/*
 * Wraps a project file as a bindable data grid row that exposes its name, icons, word count,
 * percent complete and confirmation status. The constructor stores the file and language, derives
 * the file type id, and for a merged file that is not in the NotTranslatable state it builds child
 * rows through the factory, links them back to this row and hides them. Child rows are shown and
 * hidden through IsItemVisible, and RaisePropertyChanged lets bindings refresh the computed
 * values. A string indexer reads any public property by name through reflection.
 */
namespace Garletor.TranslationStudio.Api.Common
{
    using System;
    using Garletor.Core.Globalization;
    using Garletor.ProjectApi;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Platform.UI.FlagsControls;

    public class ProjectFileDataGridItemModel : IProjectFileDataGridItemModel, INotifyPropertyChanged
    {
        private readonly Language _language;
        private readonly IFileDataGridItemBitmapProvider _bitmapProvider;
        private readonly IFileDataGridItemFactory _factory;
        private bool _isChildrenExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts true, but this only matters for child rows, since the IsItemVisible getter
        /// reports a row without a Parent as visible whatever this holds.
        /// </summary>
        private bool _isItemVisible = true;

        public ProjectFileDataGridItemModel(IProjectFile projectFile, Language language,
            IFileDataGridItemBitmapProvider bitmapProvider, IFileDataGridItemFactory factory)
        {
            ProjectFile = projectFile;
            _language = language;
            _bitmapProvider = bitmapProvider;
            _factory = factory;
            TranslatableFile = projectFile as ITranslatableFile;
            // The null-conditional gives a null id when the file has no filter definition;
            // FileTypeInformation itself is not null-checked.
            FileTypeDefinitionId = ProjectFile.FilterDefinition?.FileTypeInformation.FileTypeDefinitionId.Id;
            ChildFiles = new ObservableCollection<IProjectFileDataGridItemModel>();
            ParentId = Guid.Empty;
            // Runs last because it adds to ChildFiles and reads Id, so both ProjectFile and the
            // collection must already be set.
            DetermineMergedFileInfo();
        }

        public object this[string propertyName]
        {
            get
            {
                var myType = GetType();
                // An unknown or misspelled name makes GetProperty return null, so the following
                // GetValue call throws instead of returning null.
                var myPropInfo = myType.GetProperty(propertyName);
                return myPropInfo.GetValue(this, null);
            }
        }

        public Guid Id => ProjectFile.Guid;

        public Guid ParentId { get; set; }

        public Bitmap FileTypeImage => _bitmapProvider.GetFileBitmap(ProjectFile);

        public virtual DrawingImage FileStatusIcon { get; }

        public string LanguageDisplayName => _language.DisplayName;

        public IProjectFile ProjectFile { get; private set; }

        public ITranslatableFile TranslatableFile { get; private set; }

        public ObservableCollection<IProjectFileDataGridItemModel> ChildFiles { get; }

        public IProjectFileDataGridItemModel Parent { get; set; }

        public string FileTypeDefinitionId { get; private set; }

        public ObservableCollection<MenuItem> ContextMenuItemsSource { get; set; }

        public string PathInProject => ProjectFile.PathInProject;

        public override string ToString()
        {
            return string.Empty;
        }

        public System.Drawing.Image LanguageFlag => new FlagResources(_language).Image;

        /// <summary>
        /// Translatable files report their current filename; other files fall back to the project
        /// file's filename.
        /// </summary>
        public string Name => TranslatableFile == null ? ProjectFile.Filename : TranslatableFile.CurrentFilename;

        public int WordCount => GetWordCount();

        /// <summary>
        /// Raise property changed for all properties.
        /// </summary>
        public void RaisePropertyChanged()
        {
            // WordCount, PercentComplete, Name and the other computed properties raise no
            // notification of their own, so this call is how bindings pick up their new values.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Gets word count.
        /// </summary>
        /// <returns></returns>
        private int GetWordCount()
        {
            // Returns -1 as a "no value" marker for non-translatable files and for word count
            // statistics whose status is neither Complete nor OutOfDate. For example, an OutOfDate
            // file whose source language uses character counts returns the character total rather
            // than the word total.
            bool usingWordCount = false;
            if (TranslatableFile != null)
            {
                //Check if word count is valid
                if (TranslatableFile.AnalysisStatistics.WordCountStatus == ValueStatus.Complete || TranslatableFile.AnalysisStatistics.WordCountStatus == ValueStatus.OutOfDate)
                {
                    //Does the project source language use word counts or characte counts?
                    usingWordCount = !ProjectFile.Project.SourceLanguage.UsesCharacterCounts;

                    if (usingWordCount)
                    {
                        return TranslatableFile.AnalysisStatistics.Total.Words;
                    }
                    return TranslatableFile.AnalysisStatistics.Total.Characters;
                }
            }
            return -1;
        }

        public int PercentComplete
        {
            get
            {
                // Yields -1 for non-translatable files, for source files and for files without
                // confirmation statistics. Otherwise it passes through the segment-based
                // percentage.
                if (TranslatableFile == null || TranslatableFile.IsSource ||
                    TranslatableFile.ConfirmationStatistics.Status == ValueStatus.None)
                {
                    //can't be percent complete if this is the source file
                    return -1;
                }
                //return percent complete for files in a target language with valid confirmation stats.

                return TranslatableFile.ConfirmationStatistics.PercentCompleteBySegments;
            }
        }

        public string ConfirmationStatisticsName => GetConfirmationStatisticName(TranslatableFile);

        /// <summary>
        /// Determine if the provided data grid item model represents a merged file and
        /// determines the visibility of its children nodes depending on the state of the expander node
        /// </summary>
        private void DetermineMergedFileInfo()
        {
            IMergedTranslatableFile mergedFile = ProjectFile as IMergedTranslatableFile;
            IsMergedFile = mergedFile != null;
            // A merged file in the NotTranslatable state still sets IsMergedFile to true, but it
            // gets no child rows.
            if (IsMergedFile && mergedFile.MergeState != MergeState.NotTranslatable)
            {
                // Select is lazy, so the factory is called once for each child file while the
                // foreach below enumerates it.
                var childModels = mergedFile.ChildFiles.Select(f =>
                {
                    return _factory.CreateFileListItem(f);
                });
                foreach (var item in childModels)
                {
                    item.Parent = this;
                    // Child rows start hidden. Each child copies the parent's
                    // ContextMenuItemsSource as it is at this moment, and a later assignment on
                    // the parent is not passed on to them.
                    item.IsItemVisible = false;
                    item.ContextMenuItemsSource = ContextMenuItemsSource;
                    item.ParentId = Id;
                    ChildFiles.Add(item);
                }
            }
        }

        public bool IsMergedFile { get; set; }

        public bool IsItemVisible
        {
            // A root row (Parent is null) is always visible. Only child rows follow the stored
            // flag.
            get => (Parent == null) || _isItemVisible;
            set
            {
                _isItemVisible = value;
                OnPropertyChanged("IsItemVisible");
            }
        }

        public bool IsItemReadOnly
        {
            get
            {
                // Read-only only when all of these hold: the file is localizable, its last task
                // file assigned to the current user exists and has the Localize purpose, and the
                // project is imported.
                return ProjectFile is ILocalizableFile mergedFile && mergedFile.LastTaskFileAssignedToMe != null &&
                       mergedFile.LastTaskFileAssignedToMe.Purpose == FilePurpose.Localize && ProjectFile.Project.IsImported;
            }
        }

        public bool IsChildrenExpanded
        {
            get
            {
                return _isChildrenExpanded;
            }
            set
            {
                _isChildrenExpanded = value;
                OnPropertyChanged("IsChildrenExpanded");
            }
        }

        private string GetConfirmationStatisticName(ITranslatableFile translatableFile)
        {
            //Has the confirmation stats been updated for the specified language
            if (translatableFile == null || translatableFile.ConfirmationStatistics == null)
            {
                return StringResources.ConfirmationStatusDataFormatter_NA;
            }

            if (translatableFile.ConfirmationStatistics.Status == ValueStatus.None)
            {
                return StringResources.ConfirmationStatusDataFormatter_NA;
            }

            // The resource key is built from the combined confirmation level, giving
            // "ConfirmationStatus_" followed by the level's text. If no resource has that key,
            // GetString returns null.
            return StringResources.ResourceManager.GetString("ConfirmationStatus_" + translatableFile.ConfirmationStatistics.CombinedConfirmationLevel);
        }

        /// <summary>
        /// Raise property has changed.
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
