/*
 * Declares the bookmarks ribbon group on the editor's Advanced tab, in context when the editor
 * controller is active. The class body is empty: placement comes entirely from its attributes, and
 * commands attach to it through their ActionLayout attributes.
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
	[RibbonGroup("Plugin.BookmarksEditorRibbonGroup", Name = "Plugin_Name", ContextByType = typeof(EditorController))]
	[RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.EditorAdvancedRibbonTabLocation))]
	class BookmarksEditorRibbonGroup : AbstractRibbonGroup
	{
      
    }
}
