/*
 * Defines a tree node for package folders. Each node holds a project folder, its package, display
 * text and expansion and selection state. Parent, Root and SubFolders link the nodes into a tree.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
	public interface IPackageFolderModel : INotifyPropertyChanged
	{
		IProjectFolder Folder { get; set; }

		IProjectPackageData PackageData { get; set; }

		string Name { get; set; }

		string FullPath { get; set; }

		string Caption { get; set; }

		string ToolTip { get; set; }

		bool IsExpanded { get; set; }

		bool IsSelected { get; set; }

		bool IsRootFolder { get; set; }

		/// <summary>
		/// Parent and Root are settable, so code that builds or moves nodes must keep them
		/// consistent with SubFolders.
		/// </summary>
		IPackageFolderModel Parent { get; set; }

		IPackageFolderModel Root { get; set; }

		ObservableCollection<IPackageFolderModel> SubFolders { get; set; }
	}
}
