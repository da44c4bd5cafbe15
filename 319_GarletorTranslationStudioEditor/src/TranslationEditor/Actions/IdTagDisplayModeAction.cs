using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	#region ActionInfo

	/// <summary>
	/// Metadata for the command that shows tags by their IDs; Id carries the "EditorView." prefix
	/// and must be matched exactly.
	/// </summary>
	internal class IdTagDisplayModeActionInfo : IActionMetaData
	{
        public string Id => "EditorView.IdTagDisplayAction";
        public string Text => StringResources.IdTagDisplayModeAction;
        public string TooltipText => StringResources.IdTagDisplayModeAction_ToolTipText;

        public System.Drawing.Icon Icon => ImageResources.IdTagDisplayModeAction;

        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(IdTagDisplayModeAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

	#endregion ActionInfo

	/// <summary>
	/// All behaviour comes from the base class; this type only fixes the mode as
	/// TagDisplayMode.TagId, so other display modes need their own subclasses with a different
	/// mode value.
	/// </summary>
	internal class IdTagDisplayModeAction : TagDisplayModeActionBase
	{
		public IdTagDisplayModeAction(IEditorPreferences editorPreferences) : base(editorPreferences, TagDisplayMode.TagId)
		{
		}
	}
}
