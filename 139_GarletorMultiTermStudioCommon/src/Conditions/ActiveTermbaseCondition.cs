/*
 * Reports whether any termbase is active. It reaches the termbase service through the static
 * MultiTermServices accessor rather than the service context, and recalculates the value when a
 * termbase is activated or closed.
 */
using Garletor.MultiTerm.Core;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    public class ActiveTermbaseCondition : AbstractServiceContextAwareCondition
    {
        protected override void OnServiceContextChanged()
        {
            MultiTermServices.TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            MultiTermServices.TermbaseService.TermbaseClosed += new TermbaseClosedHandler(_TermbaseService_TermbaseClosed);
        }

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            // Closing is signalled in passes, and the value is refreshed on every pass except pass
            // 1.
            if (pass == 1)
            {
                return;
            }

            UpdateValue();
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return (MultiTermServices.TermbaseService.ActiveTermbase != null);
        }
    }
}
