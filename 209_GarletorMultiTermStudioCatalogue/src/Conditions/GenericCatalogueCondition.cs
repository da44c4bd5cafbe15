/*
 * Base for the catalogue conditions. When the service context changes, it fetches the catalogue
 * and termbase services into protected fields and calls UpdateValue on each lock change.
 * Subclasses must call it before their own subscriptions, and GetValue defaults to true.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class GenericCatalogueCondition : AbstractServiceContextAwareCondition
    {
        protected ICatalogueService _CatalogueService;
        protected ITermbaseService _TermbaseService;

        protected override void OnServiceContextChanged()
        {
            _CatalogueService = ServiceContext.GetService<ICatalogueService>();
            _TermbaseService = ServiceContext.GetService<ITermbaseService>();

            _CatalogueService.LockChanged += new CatalogueLockChangedHandler(_CatalogueService_LockChanged);
        }

        private void _CatalogueService_LockChanged()
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return true;
        }
    }
}
