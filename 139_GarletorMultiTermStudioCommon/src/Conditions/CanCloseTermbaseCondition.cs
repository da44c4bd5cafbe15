/*
 * Reports whether a termbase is active, so that closing can be offered. The value is refreshed
 * only when a termbase is activated.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether we can close the active termbase
    /// </summary>
    public class CanCloseTermbaseCondition : AbstractServiceContextAwareCondition
    {
        /// <summary>
        /// This cached service is used only for subscribing; GetValue looks the service up again
        /// from ServiceContext.
        /// </summary>
        private ITermbaseService _TermbaseService;

        protected override void OnServiceContextChanged()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
        }

        private void _TermbaseService_TermbaseActivated(Core.Common.DataContainers.TermbaseStatus termbase)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            var status = ServiceContext.GetService<ITermbaseService>().ActiveTermbase;

            // True only when a termbase is active; no other property of it is checked.
            return (status != null);
        }
    }
}
