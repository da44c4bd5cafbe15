/*
 * Describes and implements the editor-view action that selects intellisense-window behavior for
 * IME typing. The metadata class points the command bar site "EditorView" at the action type. The
 * action writes IntellisenseWindow to the shared preferences, and base Execute then checks the
 * current input language. For ko-KR it keeps the setting and shows menu item 1. For any other
 * culture it overwrites the setting with ConfirmedInput and shows item 0.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Actions
{
    internal class IntellisenseNaturalBehaviorActionInfo : IActionMetaData
    {
        public string Id => IntellisenseNaturalBehaviorAction.ActionId;
        public string Text => StringResources.IntellisenseBehaviorAction_DirectInput;
        public string TooltipText => StringResources.IntellisenseBehaviorAction_DirectInput_ToolTip;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public System.Drawing.Icon Icon => ImageResources.IntellisenseNatural;

        public ActionSize Size => ActionSize.Big;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(IntellisenseNaturalBehaviorAction);

        /// <summary>
        /// Returns an empty list of locations, so the action is placed only through its command bar
        /// site type and id.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class IntellisenseNaturalBehaviorAction : AbstractIntellisenseBehaviorAction
    {
        /// <summary>
        /// The metadata Id returns this constant exactly as spelled, so changing it changes the
        /// registered action id.
        /// </summary>
        public const string ActionId = "IntellisenseDirectInputlBehavior";

        private readonly IEditorPreferences _editorPreferences;

        public IntellisenseNaturalBehaviorAction(
            IEditorPreferences editorPreferences,
            IEditorService editorService,
            ITranslatableDocumentEditor translatableDocumentEditor)
            : base(
                  editorPreferences,
                  editorService,
                  translatableDocumentEditor,
                  ActionId,
                  StringResources.IntellisenseBehaviorAction_DirectInput)
        {
            Style = ActionStyle.Normal;
            // This is a separate copy of the preferences reference, because the base class field
            // is private.
            _editorPreferences = editorPreferences;
        }

        public override void Execute()
        {
            // With a ko-KR input language the base call keeps this value and selects menu item 1.
            // Otherwise it disables the action and resets the value to ConfirmedInput.
            _editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior
                = IntellisenseBehavior.IntellisenseWindow;
            base.Execute();
        }
    }
}
