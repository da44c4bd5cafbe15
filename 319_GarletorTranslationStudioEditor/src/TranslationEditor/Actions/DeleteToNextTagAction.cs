using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Deletes from the caret to the next tag, on the side that has the focus.
    /// </summary>
    internal class DeleteToNextTagAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;

        public DeleteToNextTagAction(IActiveSegmentCondition condition)
        {
            _condition = condition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            var view = _condition.ActiveView;
            var control = view?.SideBySideEditor?.FocusedControl ?? view?.TargetEditControl;
            control?.DeleteToNextTag();
        }
    }
}
