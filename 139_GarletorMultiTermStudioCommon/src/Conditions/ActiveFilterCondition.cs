/*
 * Reports true when the active termbase has a filter, or at any moment during the termbase
 * pre-activation step. OnServiceContextChanged subscribes to activation, close, filter-change and
 * pre-activate events, and each handler calls UpdateValue. The pre-activate handler raises a flag
 * around its UpdateValue call, which makes GetValue return true for that single update.
 */
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    public class ActiveFilterCondition : AbstractServiceContextAwareCondition
    {
        private ITermbaseService _TermbaseService;
		/// <summary>
		/// True only while the pre-activate handler's UpdateValue call is running.
		/// </summary>
		private bool _PreActivateTermbase;

        protected override void OnServiceContextChanged()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();

            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            _TermbaseService.TermbaseClosed += new TermbaseClosedHandler(_TermbaseService_TermbaseClosed);
            _TermbaseService.FilterChanged += new FilterChangedHandler(_TermbaseService_FilterChanged);
			_TermbaseService.TermbasePreActivate += new TermbasePreActivateHandler(_TermbaseService_TermbasePreActivate);
        }

		void _TermbaseService_TermbasePreActivate(TermbaseStatus termbase)
		{
			_PreActivateTermbase = true;
			UpdateValue();
			// Cleared straight away, so later reads reflect the real filter state again.
			_PreActivateTermbase = false;
		}

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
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

        private void _TermbaseService_FilterChanged(IFilterDefinition filter)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
			if (_PreActivateTermbase)
			{
				return true;
			}
            // Looks the service up again on every read rather than relying only on the subscribed
            // instance.
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();

            // No active termbase gives false, and so does an active termbase with a null Filter.
            return (_TermbaseService.ActiveTermbase != null && _TermbaseService.ActiveTermbase.Filter != null);
        }
    }
}
