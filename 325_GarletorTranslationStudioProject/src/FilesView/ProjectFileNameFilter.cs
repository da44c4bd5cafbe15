/*
 * Keeps project files whose filename contains the search term, ignoring case; a merged file also
 * passes when any of its child files passes, through the same method called recursively.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using System.Linq;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	public class ProjectFileNameFilter : IProjectFileFilter
    {
		private readonly string _searchTerm;

		public ProjectFileNameFilter(string searchTerm)
		{
			_searchTerm = searchTerm;
		}

		public bool Check(IProjectFile projectFile)
		{
			if (projectFile is IMergedTranslatableFile mergedFile)
			{
				// Children are tested first, so a merged file whose own name misses is still kept
				// when a child's name matches.
				return mergedFile.ChildFiles.Any(file => Check(file)) ||
					projectFile.Filename.IndexOf(_searchTerm, System.StringComparison.OrdinalIgnoreCase) >= 0;
			}

			return projectFile.Filename.IndexOf(_searchTerm, System.StringComparison.OrdinalIgnoreCase) >= 0;
		}
    }
}
