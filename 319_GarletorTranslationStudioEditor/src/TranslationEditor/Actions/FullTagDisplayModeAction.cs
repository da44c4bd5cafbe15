/*
 * Registers a command that switches the editor to show full tag content, pairing its command-bar
 * metadata with an action whose behaviour comes from TagDisplayModeActionBase. The metadata places
 * it on the EditorView dynamic site with an icon, a large size and a changeable shortcut.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class FullTagDisplayModeActionInfo : IActionMetaData
	{
		/// <summary>
		/// The id carries an EditorView prefix and reads FullTagDisplayAction, without the Mode
		/// that appears in the class names.
		/// </summary>
		public string Id => "EditorView.FullTagDisplayAction";

		public string Text => StringResources.FullTagDisplayModeAction;

		public string TooltipText => StringResources.FullTagDisplayModeAction_ToolTipText;

		public System.Drawing.Icon Icon => ImageResources.FullTagDisplayModeAction;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		public string Category => StringResources.Category_Editor;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(FullTagDisplayModeAction);

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}

	/// <summary>
	/// The base class holds all the behaviour; this type only picks TagDisplayMode.TagContent and
	/// writes it to the editor preferences, not to one view.
	/// </summary>
	internal class FullTagDisplayModeAction : TagDisplayModeActionBase
	{
		public FullTagDisplayModeAction(IEditorPreferences editorPreferences) : base(editorPreferences, TagDisplayMode.TagContent)
		{
		}
	}
}
