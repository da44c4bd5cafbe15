/*
 * Decides whether reorganising is available: at least one termbase in the service's Termbases list
 * must be local, whichever one is active. Termbase activation and closing trigger the refresh.
 */
using System;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether reorganise is allowed.
    /// </summary>
    public class CanReorganiseCondition : AbstractServiceContextAwareCondition
    {
        private ITermbaseService _TermbaseService;

        protected override void OnServiceContextChanged()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);
            _TermbaseService.TermbaseClosed += new TermbaseClosedHandler(_TermbaseService_TermbaseClosed);
        }

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            UpdateValue();
        }
        
        protected override bool GetValue()
        {
            // GetValue uses the cached field, so OnServiceContextChanged must have run before it
            // is called.
            var localTerms = from termbase in _TermbaseService.Termbases where termbase.Information.Local select termbase;
            // Distinct does not change whether the count is above zero, so the result is true as
            // soon as one local termbase exists. For example, two remote termbases and one local
            // one give a count of 1 and true.
            return localTerms.Distinct().Count() > 0;
        }
    }
}
