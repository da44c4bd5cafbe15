/*
 * Supplies the ribbon metadata for the save-alignment action. This includes a fixed Id, resource
 * text, tooltip, icon and category, a large button that users can see and re-bind, and the action
 * type it stands for.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
	/// <summary>
	/// Ribbon metadata for saving the active alignment in place; Save As has its own beside the action.
	/// </summary>
	class SaveAlignmentActionInfo : IActionMetaData
	{
		public string Id => "AlignmentEditorView_SaveAlignmentAction";
		public string Text => StringResources.SaveAlignmentAction_Name;
		public string TooltipText => StringResources.SaveAlignmentAction_Description;
		public Icon Icon => ImageResources.SaveAlignmentMenu_Icon;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
		public string TargetCommandBarSiteId => null;
		public string Category => StringResources.Category_AlignmentEditor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public System.Type ActionType => typeof(SaveAlignmentAction);
		/// <summary>
		/// No extra locations are declared, and Array.Empty gives back a shared empty array instead
		/// of allocating one on each read.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
	}
}
