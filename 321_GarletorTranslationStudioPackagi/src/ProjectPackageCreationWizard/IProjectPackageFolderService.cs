/*
 * Builds and finds folder tree models for each package, updates a node's caption, and moves a
 * folder or a set of files from a source package to a target package.
 */
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
	public interface IProjectPackageFolderService
	{
		IPackageFolderModel GetPackageFolderModel(IProjectPackageData packageData, ICreateProjectPackageWizardData data);

		IPackageFolderModel FindPackageFolder(IProjectPackageData packageData);

		void ClearFoldersList();

		void UpdatePackageFolderCaption(IPackageFolderModel packageFolderModel);

		void MoveFolder(IProjectFolder folder, IProjectPackageData sourcePackage, IProjectPackageData targetPackage);

		void MoveFiles(IEnumerable<IProjectPackageFileData> files, IProjectPackageData sourcePackage, IProjectPackageData targetPackage);

		/// <summary>
		/// GetFolderByPath searches below the root it is given, so the caller decides which
		/// package's tree is searched.
		/// </summary>
		IPackageFolderModel GetFolderByPath(IPackageFolderModel root, string path);
	}
}
