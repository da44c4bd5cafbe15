/*
 * View model for the file list of a package being opened. It holds project folders, package files
 * in an observable collection for binding, the selected directory, all language items, and a call
 * to close open editor dialogs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Packaging.PackageImport.OpenPackageFilesList
{
	public interface IOpenPackageFilesListViewModel
	{
		List<ProjectFolder> ProjectFolders { get; set; }
		ObservableCollection<PackageProjectFile> PackageProjectFiles { get; set; }
		ProjectDirectory SelectedProjectDirectory { get; set; }
		IList<LanguageItem> AllLanguageItems { get; set; }
		void CloseEditorDialogs();
	}
}
