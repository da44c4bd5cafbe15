/*
 * Reports whether the term service has an active term. It recalculates the value on editor
 * activation and on pass 2 of term activation. GetValue looks the service up again before reading
 * ActiveTerm.
 */
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    public class ActiveTermCondition<TTerm> : AbstractServiceContextAwareCondition where TTerm : class, ITermHit
    {
        private ITermService _TermService;

        protected override void OnServiceContextChanged()
        {
            _TermService = ServiceContext.GetService<ITermService>();

            _TermService.TermActivated += new TermActivatedHandler(_TermService_TermActivated);
            _TermService.EditorActivated += new EditorActivatedHandler(_TermService_EditorActivated);
        }

        private void _TermService_EditorActivated(bool activated)
        {
            UpdateValue();
        }

        private void _TermService_TermActivated(ITermHit term, int pass)
        {
            // Only pass 2 refreshes the value: pass 1, pass 3 or any other number returns without
            // updating.
            if (pass != 2)
            {
                return;
            }

            UpdateValue();
        }

        private void _TermService_TermChanged()
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            _TermService = ServiceContext.GetService<ITermService>();

            // False whenever ActiveTerm is null, for example before any term has been activated.
            return (_TermService.ActiveTerm != null);
        }

    }
}
