using Garletor.Desktop.Platform.CommandBars.Extensions;
namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
	/// <summary>
	/// Other cloud actions insert after this separator's Id, so renaming it moves them in the menu.
	/// (The built platform's separators give their place as properties; the module registers them.)
	/// </summary>
	class LanguageCloudActionsSeparator : IPluginSeparator
	{
		public string Id => "LanguageCloudActionsSeparator";

		public string ContextMenuId => "ProjectsView_ProjectsListViewPart_ContextMenu";

		public string InsertAfter => "ProjectServer.DeleteProjectAction";
	}
}
