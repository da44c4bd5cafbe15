/*
 * Tracks whether an active termbase uses a layout other than the default one, re-evaluating
 * whenever the termbase service reports an activation, a closing or a layout change. Each event
 * handler simply calls UpdateValue, and GetValue reads the current active termbase.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition reporting whether the currently active termbase is using the default layout
    /// </summary>
    public class DisabledOnDefaultLayoutCondition: AbstractServiceContextAwareCondition
    {
        /// <summary>
        /// Subscriptions are added every time this override runs.
        /// </summary>
        protected override void OnServiceContextChanged()
        {
            MultiTermServices.TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
            MultiTermServices.TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
            MultiTermServices.TermbaseService.LayoutChanged += _TermbaseService_LayoutChanged;
        }

        private void _TermbaseService_LayoutChanged(ILayoutDefinition layout)
        {
            UpdateValue();
        }

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            // Closing events carry a pass number; pass 1 is skipped and any other pass triggers an
            // update.
            if (1 == pass)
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
            var termbase = MultiTermServices.TermbaseService.ActiveTermbase;
            // With no active termbase the result is false, and Layout is only read when a termbase
            // exists.
            return termbase != null && !termbase.Layout.IsDefaultLayout();
        }
    }
}
