/*
 * Declares the command-bar metadata for ExportForExternalReviewAction: its id, resource name,
 * description used as tooltip, icon, editor category and placement on the EditorView dynamic site.
 * All values are constants, resource lookups or a type reference.
 */
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Represents information about the ExportForExternalReviewAction.
	/// </summary>
	internal class ExportForExternalReviewActionInfo : IActionMetaData
	{
		public string Id => "EditorView.ExportForExternalReviewAction";

		public string Text => StringResources.ExportForExternalReviewAction_Name;

		public string TooltipText => StringResources.ExportForExternalReviewAction_Description;

		public System.Drawing.Icon Icon => ImageResources.ExportForExternalReview;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		/// <summary>
		/// Requests the Huge size, larger than the Large size the other editor action metadata here
		/// uses.
		/// </summary>
		public ActionSize Size => ActionSize.Huge;

		public string Category => StringResources.Category_Editor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(ExportForExternalReviewAction);

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}
}
