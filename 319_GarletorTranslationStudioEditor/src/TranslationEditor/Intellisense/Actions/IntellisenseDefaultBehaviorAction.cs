/*
 * Describes and implements the editor-view action that selects confirmed-input intellisense
 * behavior for IME typing. The metadata class points the command bar site "EditorView" at the
 * action type. The action writes ConfirmedInput to the shared editor preferences and then runs the
 * base Execute. That call re-reads the preference and picks the matching item in the dynamic
 * action menu.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Actions
{
    internal class IntellisenseDefaultBehaviorActionInfo : IActionMetaData
    {
        public string Id => IntellisenseDefaultBehaviorAction.ActionId;
        public string Text => StringResources.IntellisenseBehaviorAction_ConfirmedInput;
        public string TooltipText => StringResources.IntellisenseBehaviorAction_ConfirmedInput_ToolTip;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public System.Drawing.Icon Icon => ImageResources.IntellisenseDefault;

        public ActionSize Size => ActionSize.Big;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(IntellisenseDefaultBehaviorAction);

        /// <summary>
        /// Returns an empty list of locations, so the action is placed only through its command bar
        /// site type and id.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class IntellisenseDefaultBehaviorAction : AbstractIntellisenseBehaviorAction
    {
        /// <summary>
        /// The metadata Id returns this constant, which links the metadata to this action class.
        /// </summary>
        public const string ActionId = "IntellisenseConfirmedInputBehavior";

        private readonly IEditorPreferences _editorPreferences;

        public IntellisenseDefaultBehaviorAction(
            IEditorPreferences editorPreferences,
            IEditorService editorService,
            ITranslatableDocumentEditor translatableDocumentEditor)
            : base(
                  editorPreferences,
                  editorService,
                  translatableDocumentEditor,
                  ActionId,
                  StringResources.IntellisenseBehaviorAction_ConfirmedInput)
        {
            Style = ActionStyle.Normal;
            // The base class keeps its own private reference, so this copy is what lets Execute
            // write the preference.
            _editorPreferences = editorPreferences;
        }

        public override void Execute()
        {
            // The preference must be set before base Execute runs, because base Execute reads it
            // back. ConfirmedInput is not IntellisenseWindow, so menu item 0 becomes the current
            // action.
            _editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior
                = IntellisenseBehavior.ConfirmedInput;
            base.Execute();
        }
    }
}
