/*
 * Supplies the command-bar metadata for GoToHomeAction: a resource name and description, editor
 * category, no icon, large size, and placement on the EditorView dynamic site with a user-visible,
 * changeable shortcut.
 */
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Represents information about the GoToHomeAction.
	/// </summary>
	internal class GoToHomeActionInfo : IActionMetaData
	{
		/// <summary>
		/// The id is the bare action name, without a prefix such as EditorView.
		/// </summary>
		public string Id => "GoToHomeAction";

		public string Text => StringResources.GoToHomeAction;

		public string TooltipText => StringResources.GoToHomeAction_Description;

		public string Category => StringResources.Category_Editor;

		public System.Drawing.Icon Icon => null;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(GoToHomeAction);

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}
}
