/*
 * Gives the command-bar metadata for FocusEditorAction, placing it in the main menu instead of the
 * EditorView dynamic site the other editor metadata here uses, with no icon.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Represents information about the FocusEditorAction.
	/// </summary>
	internal class FocusEditorActionInfo : IActionMetaData
	{
		public string Id => "FocusEditorAction";

		public string Text => StringResources.FocusEditorAction_Name;

		public string TooltipText => StringResources.FocusEditorAction_Description;
		
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.MainMenu;

		/// <summary>
		/// The site id is empty, paired with the MainMenu site type above, so the action is not
		/// tied to a named site.
		/// </summary>
		public string TargetCommandBarSiteId => string.Empty;

		public string Category => StringResources.Category_Editor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(FocusEditorAction);

		public IEnumerable<IActionLocation> Locations => new IActionLocation[0];

		public ActionSize Size => ActionSize.Large;

		public System.Drawing.Icon Icon => null;
	}
}
