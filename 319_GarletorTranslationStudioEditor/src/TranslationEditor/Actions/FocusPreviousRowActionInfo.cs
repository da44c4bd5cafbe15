/*
 * Supplies the command-bar metadata for FocusPreviousRowAction: its id, resource name and
 * description, editor category, no icon, large size and placement on the EditorView dynamic site.
 */
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Represents information about the FocusPreviousRowAction.
	/// </summary>
	internal class FocusPreviousRowActionInfo : IActionMetaData
	{
		/// <summary>
		/// Matches the name FocusPreviousRowAction passes to its base constructor, so the metadata
		/// and the action use one identifier.
		/// </summary>
		public string Id => "FocusPreviousRowAction";

		public string Text => StringResources.FocusPreviousRowAction;

		public string TooltipText => StringResources.FocusPreviousRowAction_Description;

		public string Category => StringResources.Category_Editor;

		public System.Drawing.Icon Icon => null;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(FocusPreviousRowAction);

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}
}
