/*
 * Keyboard action that picks the last entry of a supplied view part history, or null when the
 * history is null or empty. Like the next-part action, it keeps Enabled in step with an injected
 * condition, set once in OnInit and again on each ValueChanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Same Control+Tab key value as the next-part action, with Shift added.
    /// </summary>
    [Shortcut(Keys.LButton | Keys.Back | Keys.Shift | Keys.Control)]
    public class SelectPreviousViewPartAction : AbstractSelectViewPartAction
    {
        private readonly ISelectViewPartCondition _condition;

        public SelectPreviousViewPartAction(IStudioWindow studioWindow, IInternalUIFactory internalUIFactory,
            ISelectViewPartCondition condition,
            IActionService actionService)
            		: base(studioWindow, actionService, internalUIFactory)
        {
            _condition=condition;
        }

        protected override void OnInit()
        {
            base.OnInit();

            _condition.ValueChanged += _condition_ValueChanged;
            Enabled = _condition.Value;
        }

        void _condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override IViewPart GetSelectedViewPart(IEnumerable<IViewPart> viewPartHistory)
        {
            // For [A, B, C] this yields C.
            return viewPartHistory != null && viewPartHistory.Any() ? viewPartHistory.Last() : null;
        }
    }
}
