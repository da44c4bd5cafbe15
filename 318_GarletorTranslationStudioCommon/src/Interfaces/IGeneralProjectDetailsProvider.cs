using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// This interface defines methods which builds a collection of <see cref="ExpanderItemModel{T}"/> objects.
	/// </summary>
	public interface IGeneralProjectDetailsProvider
	{
		/// <summary>
		/// Details panel entries for one file, for several files and for a project.
		/// </summary>
		List<ExpanderItemModel<IProjectFile>> CreateFileDetails();
		List<ExpanderItemModel<IEnumerable<IProjectFile>>> CreateMultipleFileDetails();
		List<ExpanderItemModel<IProject>> CreateProjectDetails();
	}
}
