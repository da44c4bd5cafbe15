/*
 * Reports whether the active termbase can be imported into: it must exist, have an import
 * definition and allow import. Only termbase activation triggers a refresh.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether import is allowed.
    /// </summary>
    public class CanImportTermbaseCondition : AbstractServiceContextAwareCondition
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

            // This early exit keeps the property reads below from running on a null status.
            if (status == null)
                return false;

            // Both conditions are required, so a termbase with CanImport set but no import
            // definition gives false.
            return (status.ImportDefinition != null) && status.CanImport;
        }
    }
}
