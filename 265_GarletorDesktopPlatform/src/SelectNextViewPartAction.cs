/*
 * Keyboard action that picks a view part from a supplied history: the second entry, or the only
 * entry when the history holds a single part. Its Enabled state follows an injected condition.
 * OnInit copies the condition's current value and subscribes, so later changes are copied too.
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
    /// Keys.LButton (1) and Keys.Back (8) combine to the value of Keys.Tab (9), so this declares
    /// Control+Tab.
    /// </summary>
    [Shortcut(Keys.LButton | Keys.Back | Keys.Control)]
    public class SelectNextViewPartAction : AbstractSelectViewPartAction
    {
        private readonly ISelectViewPartCondition _condition;

        public SelectNextViewPartAction(IStudioWindow studioWindow, IInternalUIFactory internalUIFactory,
            ISelectViewPartCondition condition,
            IActionService actionService)
            : base(studioWindow, actionService, internalUIFactory)
        {
            _condition = condition;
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
            //We always need to use the [1] view part when the history contains at least one value
            if (viewPartHistory != null && viewPartHistory.Any())
            {
                // A one-entry history has no [1] element, so its first entry is returned instead;
                // for [A, B, C] the result is B.
                return viewPartHistory.Count() == 1
                           ? viewPartHistory.First()
                           : viewPartHistory.ToList()[1];
            }
            return null;
        }
    }
}
