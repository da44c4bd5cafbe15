/*
 * Toggle action for showing whitespace characters. It is enabled by an active-document condition
 * and kept in sync with the editor setting. The first time the condition becomes true, it
 * subscribes once to the setting's change event. Execute copies the Checked state into the editor,
 * translation memory, concordance and subsegment window settings.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.Settings;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class ShowWhitespaceCharactersAction : AbstractAction
    {
        #region Private Members
        private readonly IActiveDocumentCondition _condition;
        /// <summary>
        /// Set once Initialize has subscribed to the settings event. It stays true, so later
        /// enables never subscribe again.
        /// </summary>
        private bool _isInitialized;
        private readonly IEditorPreferences _editorPreferences;
        #endregion Private Members

        #region ctor
        public ShowWhitespaceCharactersAction(IEditorPreferences editorPreferences, IActiveDocumentCondition condition)
        {
            Style = ActionStyle.BigTextBelowImageAndDropDown;
            _editorPreferences = editorPreferences;
            _condition = condition;
        }
        #endregion ctor

        #region AbstractAction
        protected override void OnInit()
        {
            base.OnInit();
            // Subscribes before reading the value, so later condition changes keep Enabled up to
            // date.
            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;

            // Setting sync starts only once a document is active. Until then Checked keeps its
            // default.
            if (Enabled)
            {
                Initialize();
            }
        }

        void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
            // Each time the condition turns true Initialize runs, but its guard makes only the
            // first call act.
            if (Enabled)Initialize();
        }

        void Initialize()
        {
            // Guards against double subscription, which would run the change handler twice per
            // change.
            if (!_isInitialized)
            {
                _isInitialized = true;
                _editorPreferences.TranslatableDocumentEditorSettings.ShowWhitespaceCharactersChanged += Settings_ShowWhitespaceCharactersChanged;
                Checked = _editorPreferences.TranslatableDocumentEditorSettings.ShowWhitespaceCharacters;
            }
        }

        void Settings_ShowWhitespaceCharactersChanged(object sender, System.EventArgs e)
        {
            Checked = _editorPreferences.TranslatableDocumentEditorSettings.ShowWhitespaceCharacters;
        }

        public override void Execute()
        {
            // Writes nothing when Checked already equals the editor setting, which avoids
            // redundant updates and change events.
            if (Checked == _editorPreferences.TranslatableDocumentEditorSettings.ShowWhitespaceCharacters) return;
            _editorPreferences.TranslatableDocumentEditorSettings.ShowWhitespaceCharacters.Value = Checked;

            // Copies the new state to the other windows' settings, so they follow the editor view.
            _editorPreferences.TranslationMemoryWindowSettings.ShowWhitespaceCharacters.Value = Checked;
            _editorPreferences.ConcordanceSearchWindowPreferences.ShowWhitespaceCharacters.Value = Checked;
            _editorPreferences.SubsegmentMatchesWindowSettings.ShowWhitespaceCharacters.Value = Checked;

            // Of the three other windows' settings, only the subsegment matches settings get an
            // explicit property-changed notification after their value is set.
            _editorPreferences.SubsegmentMatchesWindowSettings.OnPropertyChanged(new SubsegmentMatchesWindowSettingsEventArgs { Properties = _editorPreferences.SubsegmentMatchesWindowSettings });
        }
        #endregion AbstractAction
    }
}
