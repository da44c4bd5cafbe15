/*
 * Supplies the fixed metadata under which the command bar registers DeleteToNextTagAction: its id,
 * resource-based name and tooltip, editor category, large size and the EditorView dynamic site.
 * Every member returns a constant, a resource value or a type reference, so the class holds no
 * state.
 */
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Represents information about the DeleteToNextTagAction.
	/// </summary>
	internal class DeleteToNextTagActionInfo : IActionMetaData
	{
		public string Id => "DeleteToNextTagAction";

		public string Text => StringResources.DeleteToNextTagAction_Name;

		public string TooltipText => StringResources.DeleteToNextTagAction_Name;

		public string Category => StringResources.Category_Editor;

		public System.Drawing.Icon Icon => null;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(DeleteToNextTagAction);

		/// <summary>
		/// A new empty array is built on each read, so the action declares no fixed locations of
		/// its own.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}
}
