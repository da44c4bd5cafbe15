/*
 * Reports whether the active termbase can be exported: it must exist, have an export definition
 * and allow export. Only termbase activation triggers a refresh.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether export is allowed.
    /// </summary>
    public class CanExportTermbaseCondition : AbstractServiceContextAwareCondition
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

            // Both conditions are required, so a termbase with CanExport set but no export
            // definition gives false.
            return (status.ExportDefinition != null) && status.CanExport;
        }
    }
}
