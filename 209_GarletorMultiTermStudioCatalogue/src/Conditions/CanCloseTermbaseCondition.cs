/*
 * Decides whether the close-termbase action is available in the catalogue. Type selection, item
 * selection and object-change events each route to SetState. SetState stores an enabled flag keyed
 * by this class's full type name in the catalogue service and then refreshes the value. A later
 * termbase list change only re-evaluates GetValue, which also checks the live termbase count.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;


namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanCloseTermbaseCondition : GenericCatalogueCondition
	{
		#region Context

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();

            _CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
			_CatalogueService.ItemSelected += _CatalogueService_ItemSelected;
			_CatalogueService.ObjectChanged += _CatalogueService_ObjectChanged;
			_TermbaseService.TermbaseListChanged += _TermbaseService_TermbaseListChanged;
		}


		private void _CatalogueService_ItemSelected(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
		{
			SetState(type, termbase, items);
		}


		private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
		{
			SetState(type, termbase, null);
		}


		private void _CatalogueService_ObjectChanged(tCatalogueObjectType type, TermbaseStatus termbase, string name)
		{
			SetState(type, termbase, null);
		}


		/// <summary>
		/// The selected object type and the items are ignored. Only a connected termbase and a
		/// non-empty termbase list decide the flag.
		/// </summary>
		private void SetState(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
		{
            if (termbase == null || !TermbaseUtilities.CheckTermbaseConnection(termbase, false))
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
		    _CatalogueService.SetActionEnabled(GetType().ToString(), _TermbaseService.Termbases.Count > 0);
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
			// The termbase count is checked again here because a TermbaseListChanged event
			// refreshes the value without running SetState. Closing the last termbase therefore
			// turns the action off even if the stored flag is still true.
			return _CatalogueService.GetActionEnabled(this.GetType().ToString()) && _TermbaseService.Termbases.Count > 0;
		}

		#endregion
	}
}
