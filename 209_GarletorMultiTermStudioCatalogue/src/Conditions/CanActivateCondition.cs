/*
 * Decides whether the selected catalogue object can be made the active definition of its termbase.
 * Type selection, item selection and termbase list changes all feed one SetState routine. SetState
 * stores an enabled flag in the catalogue service under this class's full type name, then calls
 * UpdateValue. GetValue reads that stored flag back and combines it with the service's Unlocked
 * state. Because the flag lives in the catalogue service and not in a field,
 * base.OnServiceContextChanged must run first so that _CatalogueService and _TermbaseService are
 * assigned before anything is subscribed.
 */
using mtObjectUsability = Garletor.MultiTerm.TMO.Interop.mtObjectUsability;
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;


namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanActivateCondition : GenericCatalogueCondition
	{
        #region Context

        protected override void OnServiceContextChanged()
        {
            base.OnServiceContextChanged();

            _CatalogueService.ItemSelected += _CatalogueService_ItemSelected;
            _CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
            _TermbaseService.TermbaseListChanged += _TermbaseService_TermbaseListChanged;
        }


        /// <summary>
        /// A bare type selection carries no item list, so activation is always disabled on this
        /// path for the definition types.
        /// </summary>
        private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
        {
            SetState(type, termbase, null);
        }


        private void _CatalogueService_ItemSelected(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
        {
            SetState(type, termbase, items);
        }


        /// <summary>
        /// The key GetType().ToString() is the namespace-qualified class name, so each condition
        /// subclass keeps its own flag in the shared catalogue service.
        /// </summary>
        private void SetState(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Without a termbase or a working connection the action is disabled and the value
            // is refreshed before returning.
            if(termbase == null || !TermbaseUtilities.CheckTermbaseConnection(termbase, false))
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
            switch (type)
            {
                // Termbases and the termbase type node cannot be activated. Types not listed here
                // leave the stored flag unchanged, but UpdateValue still runs.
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
                    // Exactly one selected object is required. For example, two selected layouts
                    // give Count 2, so enable is false, and the name checks below are skipped.
                    bool enable = items != null && items.Count == 1 && items[0].Usability != mtObjectUsability.mtObjectUsabilityUnuseable;

                    if (enable)
                    {
                        // An object that is already active cannot be activated again. A selected
                        // layout named "Default" is disabled when termbase.Layout.Name is also
                        // "Default". It is enabled when no layout is set or the names differ.
                        switch (type)
                        {
                            case tCatalogueObjectType.MonolingualImport:
                                enable &= termbase.ImportDefinition == null || termbase.ImportDefinition.Name != items[0].Name;
                                break;
                            case tCatalogueObjectType.MonolingualExport:
                                enable &= termbase.ExportDefinition == null || termbase.ExportDefinition.Name != items[0].Name;
                                break;
                            case tCatalogueObjectType.DefFilter:
                                enable &= termbase.Filter == null || termbase.Filter.Name != items[0].Name;
                                break;
                            case tCatalogueObjectType.DefInputModel:
                                enable &= termbase.InputModel == null || termbase.InputModel.Name != items[0].Name;
                                break;
                            case tCatalogueObjectType.Layout:
                                enable &= termbase.Layout == null || termbase.Layout.Name != items[0].Name;
                                break;
                        }
                    }

                    _CatalogueService.SetActionEnabled(GetType().ToString(), enable);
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

        /// <summary>
        /// The action is available only when the stored flag is true and the catalogue service
        /// reports Unlocked.
        /// </summary>
        protected override bool GetValue()
		{
			return _CatalogueService.GetActionEnabled(this.GetType().ToString()) && _CatalogueService.Unlocked;
		}

		#endregion
	}
}
