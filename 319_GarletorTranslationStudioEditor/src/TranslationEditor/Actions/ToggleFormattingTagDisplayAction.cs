/*
 * Toggles formatting display in the editor between global formatting and black-and-white, as a
 * check-style action bound to Ctrl+Shift+H; its metadata class places it on the EditorView ribbon.
 * The action is enabled only while the active-document condition holds and formatting is not
 * hidden. OnInit wires that condition, and Initialize subscribes once to formatting-style changes
 * so the check mark follows the setting. Execute maps the checked state to a new style, and
 * SetIcons picks the icon from the checked and enabled flags.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ToggleFormattingTagDisplayActionInfo : IActionMetaData
    {
        public string Id => "ToggleFormattingTagDisplayAction";
        public string Text => StringResources.ToggleFormattingTagDisplayAction_Name;
        public string TooltipText => StringResources.ToggleFormattingTagDisplayAction_Description;
        public Icon Icon => null;
        public ActionSize Size => ActionSize.Normal;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(ToggleFormattingTagDisplayAction);
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => System.Array.Empty<IActionLocation>();
    }

    [Shortcut(Keys.H | Keys.Shift | Keys.Control)]
    internal class ToggleFormattingTagDisplayAction : AbstractAction
    {
        private readonly IActiveDocumentCondition _condition;
        private readonly IEditorPreferences _editorPreferences;
        /// <summary>
        /// Guards Initialize so the style-change handler is attached at most once, however often
        /// the action becomes enabled.
        /// </summary>
        private bool _isInitialized;

        private readonly Icon _hideFormattingTags = PluginResources.HideFormattingTags;
        private readonly Icon _showFormattingTags = PluginResources.ShowFormattingTags;

        public ToggleFormattingTagDisplayAction(IEditorPreferences editorPreferences, IActiveDocumentCondition condition)
        {
            Style = ActionStyle.Check;

            _editorPreferences = editorPreferences;
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += _condition_ValueChanged;
            // Enabled is recomputed on each condition change, and Initialize runs there only when
            // the result is true.
            Enabled = _condition.Value &&
                _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle != FormattingDisplayStyle.Hidden;

            Initialize();
            SetIcons();
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value && 
                _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle != FormattingDisplayStyle.Hidden;

            if (Enabled)
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            if (!_isInitialized)
            {
                _isInitialized = true;

                _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyleChanged += Settings_FormattingDisplayStyleChanged;
                // Checked means the editor currently shows global formatting.
                Checked = _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle == FormattingDisplayStyle.GlobalFormatting;

                SetIcons();
            }
        }

        /// <summary>
        /// Enabled is set to true before Checked is updated, then recalculated from the style
        /// alone. A Hidden style leaves the action disabled, and the active-document condition is
        /// not read here.
        /// </summary>
        private void Settings_FormattingDisplayStyleChanged(object sender, System.EventArgs e)
        {
            Enabled = true;
            Checked = _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle == FormattingDisplayStyle.GlobalFormatting;
            Enabled = _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle != FormattingDisplayStyle.Hidden;
        }

        public override void Execute()
        {
            if (!Enabled)
            {
                return;
            }

            // The current style and the Checked flag together decide the change. GlobalFormatting
            // with Checked false becomes BlackAndWhite, and BlackAndWhite with Checked true
            // becomes GlobalFormatting. Any other pairing, including a Hidden style, writes
            // nothing.
            switch (_editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle)
            {
                case FormattingDisplayStyle.GlobalFormatting:
                    if (!Checked)
                    {
                        _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle.Value =
                            FormattingDisplayStyle.BlackAndWhite;
                    }
                    break;
                case FormattingDisplayStyle.BlackAndWhite:
                    if (Checked)
                    {
                        _editorPreferences.TranslatableDocumentEditorSettings.FormattingDisplayStyle.Value =
                            FormattingDisplayStyle.GlobalFormatting;
                    }
                    break;
            }

            SetIcons();
        }

        private void SetIcons()
        {
            // The hide-tags icon appears only when the action is both checked and enabled;
            // otherwise the show-tags icon is used.
            Icon = Checked && Enabled ? _hideFormattingTags : _showFormattingTags;
        }
    }
}
