/*
 * Enables a save-as of the bilingual document only for in-place projects, following an
 * active-document condition. OnInit subscribes to the condition and runs the handler once, so the
 * starting state is set before any change arrives.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class SaveDocumentAsAction : AbstractAction
    {
        private readonly IActiveDocumentCondition _condition;

        public SaveDocumentAsAction(IActiveDocumentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += ActiveTranslatableInPlaceDocumentConditionChanged;
            ActiveTranslatableInPlaceDocumentConditionChanged(null);
        }

        private void ActiveTranslatableInPlaceDocumentConditionChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
        {
            // The && short-circuits, so ActiveDocument is read only when the condition's value is
            // true.
            var enable = _condition.Value && _condition.ActiveDocument.Descriptor.Project.IsInPlace;
            Available = enable;
            Enabled = enable;
        }

        public override void Execute()
        {
            _condition.ActiveDocument.SaveBilingualAs(false);
        }
    }
}
