using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
	/// <summary>
	/// Other cloud actions insert after this separator's Id, so renaming it moves them in the menu.
	/// </summary>
	[PluginSeparator(
		Id = "LanguageCloudActionsSeparator",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Application)]
	[ContextMenuLocation(ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
		InsertAfter = "ProjectServer.DeleteProjectAction")]
	class LanguageCloudActionsSeparator : IPluginSeparator
	{
	}
}
