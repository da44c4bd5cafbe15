/*
 * Declares a separator in the projects list context menu after the create-project-template action;
 * the publish action places itself after this separator's Id.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	class ProjectServerActionsSeparator : IPluginSeparator
	{
		public string Id => "ProjectServer.ProjectActionsSeparator";
		public string ContextMenuId => "ProjectsView_ProjectsListViewPart_ContextMenu";
		public string InsertAfter => "CreateProjectTemplateAction";
	}
}
