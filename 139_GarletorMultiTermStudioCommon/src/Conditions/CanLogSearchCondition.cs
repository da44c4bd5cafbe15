/*
 * Decides whether the current search can be logged: a termbase must be active and the search term
 * must be neither null nor empty. Search term changes, termbase activation and termbase closing
 * call UpdateValue, and GetValue reads the current state from the termbase service.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether we can log a search.
    /// </summary>
    public class CanLogSearchCondition<TTermbase> : AbstractServiceContextAwareCondition where TTermbase : class, ITermbase
    {
        private ITermbaseService _TermbaseService;

        #region AbstractServiceContextAwareCondition

        protected override void OnServiceContextChanged()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            _TermbaseService.TermbaseActivated += _TermbaseService_TermbaseActivated;
            _TermbaseService.TermbaseClosed += _TermbaseService_TermbaseClosed;
            _TermbaseService.SearchTermChanged += _TermbaseService_SearchTermChanged;
        }

        private void _TermbaseService_SearchTermChanged(string term)
        {
            UpdateValue();
        }

        private void _TermbaseService_TermbaseClosed(TermbaseStatus termbase, int pass)
        {
            // Pass 1 of a close is ignored; any other pass triggers a refresh.
            if (1 == pass) 
                return;

            UpdateValue();
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            UpdateValue();
        }

        private void _TermService_TermbaseChanged()
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            // The field is first fetched again from ServiceContext. A null search term and an
            // empty one both give false. The string != operator compares values and accepts null,
            // so the order of the two tests does not matter.
            return (_TermbaseService.ActiveTermbase != null) &&
                   (_TermbaseService.SearchTerm != string.Empty) &&
                   (_TermbaseService.SearchTerm != null);
        }
        #endregion
    }
}
