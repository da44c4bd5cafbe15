/*
 * Saves a copy of the bilingual document for projects that are not in place and that allow the
 * SaveAsOperation. The handler recomputes availability on each condition change and once in
 * OnInit. Execute passes true to SaveBilingualAs, where SaveDocumentAsAction passes false.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class SaveDocumentCopyAsAction : AbstractAction
    {
        private readonly IActiveDocumentCondition _condition;

        public SaveDocumentCopyAsAction(IActiveDocumentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += ActiveTranslatableStandardDocumentConditionChanged;
            ActiveTranslatableStandardDocumentConditionChanged(null);
        }

        private void ActiveTranslatableStandardDocumentConditionChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
        {
            // Because of the short-circuit order, ActiveDocument is not touched when the condition
            // is false. An in-place project or a refused operation each disables the command.
            var enable = _condition.Value && !_condition.ActiveDocument.Descriptor.Project.IsInPlace
                && _condition.ActiveDocument.Descriptor.Project.AllowsOperation("SaveAsOperation");
            Available = enable;
            Enabled = enable;
        }

        public override void Execute()
        {
            _condition.ActiveDocument.SaveBilingualAs(true);
        }
    }
}
