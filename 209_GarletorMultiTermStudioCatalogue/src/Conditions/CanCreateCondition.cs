/*
 * Decides whether a new definition of the selected catalogue type can be created. Only type
 * selection sets the per-class flag stored in the catalogue service; item selection does not
 * affect it. GetValue additionally requires at least one open termbase and an unlocked catalogue
 * service.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
	public class CanCreateCondition : GenericCatalogueCondition
	{
		#region Context

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();
			
			_CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
			_TermbaseService.TermbaseListChanged += _TermbaseService_TermbaseListChanged;
		}


		/// <summary>
		/// Creation depends only on the selected type, so no item list is examined here.
		/// </summary>
		private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
		{
            if (termbase == null || !TermbaseUtilities.CheckTermbaseConnection(termbase, false))
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
            if (termbase.IsReadOnly)
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
			// Any of the five definition types enables creation. The termbase type node and
			// termbase nodes disable it. Other types keep whatever flag was stored before.
			switch (type)
			{
                case tCatalogueObjectType.Layout:
                case tCatalogueObjectType.DefFilter:
                case tCatalogueObjectType.DefInputModel:
                case tCatalogueObjectType.MonolingualImport:
                case tCatalogueObjectType.MonolingualExport:
				{
					_CatalogueService.SetActionEnabled(GetType().ToString(), true);
					break;
				}
                case tCatalogueObjectType.TermbaseType:
                case tCatalogueObjectType.Termbase:
				{
					_CatalogueService.SetActionEnabled(GetType().ToString(), false);
					break;
				}
			}
			UpdateValue();
		}


		private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
		{
			UpdateValue();
		}


		#endregion
		#region Value

		protected override bool GetValue()
		{
            // All three terms must hold. An enabled flag with zero termbases still yields false.
            return _CatalogueService.GetActionEnabled(this.GetType().ToString()) && _TermbaseService.Termbases.Count != 0 && _CatalogueService.Unlocked;
		}

		#endregion
	}
}
