/*
 * Row model for a file on the WPF files wizard page: names and path, status and task icons,
 * progress, word count, usage and language, the underlying IProjectFile, and the selection state.
 * ChildFiles holds items of the same type, so rows can nest.
 */
using Garletor.ProjectApi;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF
{
	public interface IWizardFileItem
	{
        string CheckedOutTo { get; }

        ObservableCollection<IWizardFileItem> ChildFiles { get; }

        string FileName { get; }

        string FileStatus { get; }

        DrawingImage FileStatusIcon { get; }

        string FileType { get; }

        string FileTypeIdentifier { get; }

        ImageSource ImageSource { get; }

        /// <summary>
        /// IsSelected and SelectedCellString are the only settable members; every other member is
        /// read-only.
        /// </summary>
        bool IsSelected { get; set; }

        bool IsSelectionEnabled { get; }

        string LocalFileState { get; }

        string OriginalName { get; }

        string Path { get; }

        double PercentComplete { get; }

        string Size { get; }

        string StatusIconToolTip { get; }

        int WordsCount { get; }

        IProjectFile ProjectFile { get; }

        bool IsMergedFile { get; }

        string LanguageDisplayName { get; }

        bool IsServerColumnVisible { get; }

        string SelectedCellString { get; set; }

        bool IsStatusVisible { get; }

        bool IsProgressVisible { get; }

        string Usage { get; }

        string TaskName { get; }

        DrawingImage TaskStatusIcon { get; }
	}
}
