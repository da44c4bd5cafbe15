/*
 * Defines an editor command that cycles how tags are displayed and applies the new mode to three
 * preference groups at once. The metadata class registers the command on the EditorView site and
 * names the action type to create. The action gets its preferences and an active-document
 * condition through its constructor, and it is enabled only while that condition's value is true.
 * Each Execute reads the mode from the document editor settings alone. It then writes the next
 * mode in the cycle to the editor, translation memory window and concordance window settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ChangeTagDisplayModeActionInfo : IActionMetaData
    {
        public string Id => "EditorView.ChangetagDisplayModeAction";
        public string Text => StringResources.ChangeTagDisplayModeAction_Name;
        public string TooltipText => StringResources.ChangeTagDisplayModeAction_Description;
        public Icon Icon { get; } = null;
        public ActionSize Size { get; } = ActionSize.Default;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Site;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ChangeTagDisplayModeAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.Control | Keys.Alt | Keys.D)]
    class ChangeTagDisplayModeAction : AbstractAction
    {
        private readonly IActiveDocumentCondition _condition;
        private readonly IEditorPreferences _editorPreferences;

        public ChangeTagDisplayModeAction(IEditorPreferences editorPreferences,
                                          IActiveDocumentCondition condition)
        {
            _editorPreferences = editorPreferences;
            _condition = condition;
        }

        #region AbstractAction

        protected override void OnInit()
        {
            base.OnInit();

            // Subscribing before reading the current value means a change that arrives between the
            // two steps still updates Enabled; in the reverse order such a change would be missed.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        /// <summary>
        /// The condition argument is ignored and the injected condition is read again; that is the
        /// only condition this handler is attached to.
        /// </summary>
        void _condition_ValueChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        #endregion

        #region AbstractCommand

        public override void Execute()
        {
            // Only the editor's own mode decides the next step, so the translation memory and
            // concordance windows get that value even if they held a different mode.
            var currentDisplayMode = _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value;
            // Repeated presses walk a four-step cycle: from None, three presses give Placeholders,
            // then Full, then Symbolic, and a fourth returns to None.
            var newDisplayMode = currentDisplayMode switch
            {
                // changing from none -> placeholders
                TagDisplayMode.None => TagDisplayMode.Placeholders,
                // changing from Placeholders -> full tag view
                TagDisplayMode.Placeholders => TagDisplayMode.Full,
                // changing from full tag view -> symbolic
                TagDisplayMode.Full => TagDisplayMode.Symbolic,
                // anything else (i.e. Symbolic) -> none
                TagDisplayMode.Symbolic => TagDisplayMode.None,
                // unknown, default to placeholders
                _ => TagDisplayMode.Placeholders
            };

            _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value = newDisplayMode;
            _editorPreferences.TranslationMemoryWindowSettings.TagDisplayMode.Value = newDisplayMode;
            _editorPreferences.ConcordanceSearchWindowPreferences.TagDisplayMode.Value = newDisplayMode;
        }

        #endregion
    }
}
