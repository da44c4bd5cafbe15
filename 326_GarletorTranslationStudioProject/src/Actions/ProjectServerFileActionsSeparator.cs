/*
 * Declares a separator in the projects list context menu, placed after the item with the check-out
 * action's Id.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	class ProjectServerFileActionsSeparator : IPluginSeparator
	{
		public string Id => "ProjectServer.ProjectFileActionsSeparator";
		public string ContextMenuId => "ProjectsView_ProjectsListViewPart_ContextMenu";
		public string InsertAfter => "ProjectServer.CheckOutAction";
	}
}
