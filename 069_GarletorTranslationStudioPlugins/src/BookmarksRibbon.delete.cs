/*
 * Declares two empty bookmarks ribbon groups on the Home tab. The first is in context with the
 * projects controller and the second with the files controller, and commands place themselves in
 * them through ActionLayout.
 */
#region Using directives
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using System.Windows.Forms;

#endregion

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
	[RibbonGroup("Plugin.BookmarksProjectsRibbonGroup", Name = "Plugin_Name", ContextByType = typeof(ProjectsController))]
	[RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]

	class BookmarksProjectsRibbonGroup : AbstractRibbonGroup {
    }

	/// <summary>
	/// Same name and tab as the projects group, but shown only in the files context.
	/// </summary>
	[RibbonGroup("Plugin.BookmarksFilesRibbonGroup", Name = "Plugin_Name", ContextByType = typeof(FilesController))]
	[RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.HomeRibbonTabLocation))]

	class BookmarksFilesRibbonGroup : AbstractRibbonGroup
	{
	}

}
