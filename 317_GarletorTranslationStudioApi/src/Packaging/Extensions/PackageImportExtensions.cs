/*
 * Adds a package-import extension that visits each task of the import and calls
 * AddMergedFilesChildren on it.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Extensions;

namespace Garletor.TranslationStudio.Api.Packaging.Extensions
{
	public static class PackageImportExtensions
	{
		public static void AddChildFilesToCollaborativeTasks(this IPackageImport packageImport)
		{
			// Tasks are changed in place one by one, so each task in the import gets the call.
			foreach (var task in packageImport.Tasks)
			{
				task.AddMergedFilesChildren();
			}
		}
	}
}
