using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Saves the active document's file in its native format, as its file type generates it from the editor's content
    /// (its source or its target), under a name the user chooses; the bilingual document itself is not saved.
    /// </summary>
    abstract class AbstractSaveNativeFileAsAction : AbstractAction
    {
        private readonly IActiveDocumentCondition _condition;
        private readonly ISaveFileDialogFactory _saveFileDialogFactory;

        protected AbstractSaveNativeFileAsAction(IActiveDocumentCondition condition, ISaveFileDialogFactory saveFileDialogFactory)
        {
            _condition = condition;
            _saveFileDialogFactory = saveFileDialogFactory;
        }

        /// <summary>
        /// True to save the source, false to save the target.
        /// </summary>
        protected abstract bool Source { get; }

        protected abstract string DialogTitle { get; }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += ActiveDocumentConditionChanged;
            ActiveDocumentConditionChanged(null);
        }

        private void ActiveDocumentConditionChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            ((TranslatableDocument)_condition.ActiveDocument).SaveNativeFileAs(Source, DialogTitle, _saveFileDialogFactory);
        }
    }
}
