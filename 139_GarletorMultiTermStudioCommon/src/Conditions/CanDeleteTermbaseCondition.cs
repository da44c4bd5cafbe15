/*
 * Reports whether the active termbase can be deleted, which here means that it exists and is
 * marked local. The value is refreshed only on termbase activation, through the handler subscribed
 * in OnServiceContextChanged.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether we can delete the active termbase
    /// </summary>
    public class CanDeleteTermbaseCondition : AbstractServiceContextAwareCondition
    {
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
            // The null test comes first, so Information is read only on an existing status; an
            // active termbase that is not local gives false.
            return (status != null) && status.Information.Local;
        }
    }
}
