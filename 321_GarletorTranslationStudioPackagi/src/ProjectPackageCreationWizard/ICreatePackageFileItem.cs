/*
 * Defines one row for a file in the package creation wizard. It covers display strings, status and
 * task icons, language, progress, word count, and the underlying project file and package file
 * data. It raises PropertyChanged so bound cells can refresh. ChildFiles nests rows of this same
 * type, which lets the rows form a tree.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
	public interface ICreatePackageFileItem : INotifyPropertyChanged
	{
		string CheckedOutTo { get; }

		ObservableCollection<ICreatePackageFileItem> ChildFiles { get; }

		string FileName { get; }

		string FileStatus { get; }

		DrawingImage FileStatusIcon { get; }

		string FileType { get; }

		string FileTypeIdentifier { get; }

		ImageSource ImageSource { get; }

		bool IsMergedFile { get; }

		bool IsProgressVisible { get; }

		bool IsServerColumnVisible { get; }

		bool IsStatusVisible { get; }

		LanguageItem Language { get; }

		string LanguageDisplayName { get; }

		string LocalFileState { get; }

		string OriginalName { get; }

		string Path { get; }

		double PercentComplete { get; }

		IProjectFile ProjectFile { get; }

		/// <summary>
		/// SelectedCellString and SetAsReference are the only settable members, and every other
		/// member is read-only.
		/// </summary>
		string SelectedCellString { get; set; }

		string Size { get; }

		string StatusIconToolTip { get; }

		string TaskName { get; }

		DrawingImage TaskStatusIcon { get; }

		string Usage { get; }

		int WordsCount { get; }
		bool SetAsReference { get; set; }
		bool CanAddAsWorkFile { get; }
		IProjectPackageFileData PackageFileData { get; }

		/// <summary>
		/// ToString is listed in the contract, but every object already has one, so any implementer
		/// satisfies it without extra code.
		/// </summary>
		string ToString();
	}
}
