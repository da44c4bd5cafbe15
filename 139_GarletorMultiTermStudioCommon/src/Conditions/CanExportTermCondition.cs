/*
 * Decides whether the active entry can be exported. Term activation, editor activation and
 * catalogue changes call UpdateValue. GetValue then checks export rights on the termbase the
 * active term belongs to, which it looks up by that term's Termbase value.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Conditions
{
    /// <summary>
    /// Condition that is satisfied based on whether entry export is allowed.
    /// </summary>
    public class CanExportTermCondition : AbstractServiceContextAwareCondition
    {
        private ITermService _TermService;
        private ITermbaseService _TermbaseService;
        private ICatalogueService _CatalogueService;

        protected override void OnServiceContextChanged()
        {
            _TermService = ServiceContext.GetService<ITermService>();
            _TermService.TermActivated += new TermActivatedHandler(_TermService_TermActivated);
            _TermService.EditorActivated += new EditorActivatedHandler(_TermService_EditorActivated);

            _TermbaseService = ServiceContext.GetService<ITermbaseService>();
            _CatalogueService = ServiceContext.GetService<ICatalogueService>();
            _CatalogueService.ObjectChanged += new ObjectChangedHandler(_CatalogueService_ObjectChanged);
        }

        private void _TermService_EditorActivated(bool activated)
        {
            UpdateValue();
        }
        
        private void _TermService_TermActivated(Client.TermAccess.Interfaces.ITermHit term, int pass)
        {
            // Only pass 2 triggers a refresh; every other pass value is ignored.
            if (2 != pass) 
                return;

            UpdateValue();
        }

        private void _TermService_TermChanged()
        {
            UpdateValue();
        }

        private void _CatalogueService_ObjectChanged(tCatalogueObjectType type, Core.Common.DataContainers.TermbaseStatus termbase, string name)
        {
            // Only changes to Export or Termbase catalogue objects cause a refresh; other object
            // types are ignored.
            if ((type == tCatalogueObjectType.Export) || (type == tCatalogueObjectType.Termbase))
                UpdateValue();
        }

        protected override bool GetValue()
        {
            // The field is fetched again from ServiceContext on every evaluation, which overwrites
            // the value stored in OnServiceContextChanged.
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();

            // An active termbase and an active term are both required, and the status of the
            // term's own termbase must exist and allow export. GetTermbaseStatus is called twice,
            // once for the null test and once for CanExport.
            return (_TermbaseService.ActiveTermbase != null) && (_TermService.ActiveTerm != null) &&
                   (_TermbaseService.GetTermbaseStatus(_TermService.ActiveTerm.Termbase) != null) &&
                   _TermbaseService.GetTermbaseStatus(_TermService.ActiveTerm.Termbase).CanExport;
        }
    }
}
