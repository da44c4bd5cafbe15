/*
 * Declares loading the project templates a projects provider offers, and saving a set of
 * templates.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IProjectTemplatesProviderRepository
	{
		List<IProjectTemplate> GetProjectTemplates(IProjectsProvider projectsProvider);

		void Save(IEnumerable<IProjectTemplate> projectTemplates);
	}
}
