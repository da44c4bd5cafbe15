/*
 * Decides whether the selected catalogue definitions can be copied. Selection events call
 * SetState, which stores a per-class enabled flag in the catalogue service. GetValue combines that
 * flag with the service's Unlocked state. Termbase list changes only re-evaluate that combination.
 */
using mtObjectUsability = Garletor.MultiTerm.TMO.Interop.mtObjectUsability;
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanCopyCondition : GenericCatalogueCondition
	{
		#region Context

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();

			_CatalogueService.ItemSelected += _CatalogueService_ItemSelected;
			_CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
			_TermbaseService.TermbaseListChanged += _TermbaseService_TermbaseListChanged;
		}


        private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
        {
            SetState(type, termbase, null);
        }


        private void _CatalogueService_ItemSelected(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
        {
            SetState(type, termbase, items);
        }


		private void SetState(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
		{
            // Three guards run in order before the type is examined: a missing termbase, a failed
            // connection check, and a read-only termbase. Each one disables the action and
            // refreshes immediately.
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
			switch (type)
			{
                case tCatalogueObjectType.TermbaseType:
                case tCatalogueObjectType.Termbase:
					_CatalogueService.SetActionEnabled(GetType().ToString(), false);
					break;
                case tCatalogueObjectType.Layout:
                case tCatalogueObjectType.DefFilter:
                case tCatalogueObjectType.DefInputModel:
                case tCatalogueObjectType.MonolingualImport:
                case tCatalogueObjectType.MonolingualExport:
				{
					// Unlike activation, copy accepts any number of selected items above zero. It
					// requires only that none of them is excluded by HasUnuseableObjects. A
					// type-only selection passes null and is therefore disabled.
					bool enable = (items != null && items.Count > 0) && !HasUnuseableObjects(items);
					_CatalogueService.SetActionEnabled(GetType().ToString(), enable);
					break;
				}
			}
			UpdateValue();
		}

		/// <summary>
		/// Returns true on the first item that is unusable, usable only for export, or a default
		/// layout. A single such item blocks copying of the whole selection.
		/// </summary>
		private bool HasUnuseableObjects(List<ICatalogObject> items)
		{
			foreach (ICatalogObject item in items)
			{
				if (item.Usability == mtObjectUsability.mtObjectUsabilityUnuseable || item.Usability == mtObjectUsability.mtObjectUsabilityCanExport || item.IsDefaultLayout())
					return true;
			}
			return false;
		}


		private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
		{
			UpdateValue();
		}


		#endregion
		#region Value

		protected override bool GetValue()
		{
			// The stored flag is honoured only while the catalogue service reports Unlocked.
			return _CatalogueService.GetActionEnabled(this.GetType().ToString()) && _CatalogueService.Unlocked;
		}

		#endregion
	}
}
