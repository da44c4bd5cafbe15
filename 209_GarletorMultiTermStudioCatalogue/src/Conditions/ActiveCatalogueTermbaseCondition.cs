/*
 * Reports whether the termbase service currently holds any termbase, so dependent commands can be
 * shown or hidden. When the service context changes it fetches the catalogue and termbase services
 * and subscribes to catalogue type selection. Each selection event makes the base class re-query
 * GetValue.
 */
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
	public class ActiveCatalogueTermbaseCondition: AbstractServiceContextAwareCondition
	{
		#region Services

		private ICatalogueService _CatalogueService;
		private ITermbaseService _TermbaseService;

		#endregion

		#region Context

		protected override void OnServiceContextChanged()
		{
			// Both services must be fetched before the subscription, because the handler's
			// UpdateValue reads _TermbaseService.
			_CatalogueService = this.ServiceContext.GetService<ICatalogueService>();
			_TermbaseService = this.ServiceContext.GetService<ITermbaseService>();
			_CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
		}

		private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
		{
			UpdateValue();
		}

		private void _TermService_TermbaseChanged()
		{
			UpdateValue();
		}

		#endregion

		protected override bool GetValue()
		{
			// An empty list gives false; one or more termbases give true.
			return _TermbaseService.Termbases.Count > 0;
		}
	}
}
