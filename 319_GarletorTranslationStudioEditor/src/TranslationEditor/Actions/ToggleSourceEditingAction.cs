using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Turns editing of the source on or off in the active document's view; checked while it is on.
    /// </summary>
    internal class ToggleSourceEditingAction : AbstractAction
    {
        private readonly IActiveDocumentViewCondition _condition;

        public ToggleSourceEditingAction(IActiveDocumentViewCondition condition)
        {
            _condition = condition;
            Style = ActionStyle.CheckBox;
        }

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
            _condition.ActiveDocumentViewChanged += (sender, e) => Checked = ActiveView?.SourceEditingEnabled ?? false;
        }

        private SideBySideDocumentEditingView ActiveView => _condition.ActiveView as SideBySideDocumentEditingView;

        public override void Execute()
        {
            var view = ActiveView;
            if (view == null)
            {
                return;
            }
            view.SourceEditingEnabled = !view.SourceEditingEnabled;
            Checked = view.SourceEditingEnabled;
        }
    }
}
