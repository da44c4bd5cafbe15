/*
 * Declares a separator in the projects list context menu, placed directly after the save-to-cloud
 * entry.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Packaging.Actions
{
	internal class ProjectPackageActionsSeparator : IPluginSeparator
	{
		public string Id => "ProjectPackageActionsSeparator";
		public string ContextMenuId => "ProjectsView_ProjectsListViewPart_ContextMenu";
		public string InsertAfter => "SaveToCloudAction";
	}
}
