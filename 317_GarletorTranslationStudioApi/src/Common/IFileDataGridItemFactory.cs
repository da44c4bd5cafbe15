/*
 * Declares building grid row models for project files in one Language, and testing which project
 * the factory serves.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	public interface IFileDataGridItemFactory
	{
		Language Language { get; set; }

		IProjectFileDataGridItemModel CreateFileListItem(IProjectFile projectFile);
		bool IsForProject(IProject project);
	}
}
