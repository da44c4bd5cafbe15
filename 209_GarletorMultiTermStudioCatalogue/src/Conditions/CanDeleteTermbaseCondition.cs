/*
 * Keeps the enabled flag for deleting a termbase, stored in the catalogue service under this
 * condition's type name. Type selection, item selection and object change events each recompute it
 * from the termbase they carry, enabling it only for a connected local termbase. A termbase list
 * change clears it only when the list is empty and otherwise keeps the last flag. Unlike most
 * catalogue conditions here, GetValue ignores Unlocked.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanDeleteTermbaseCondition : GenericCatalogueCondition
    {
        protected override void OnServiceContextChanged()
        {
            // The base call must come first: it fills _CatalogueService and _TermbaseService,
            // which the subscriptions below dereference.
            base.OnServiceContextChanged();

            _CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);
            _CatalogueService.ItemSelected += new ItemSelectedHandler(_CatalogueService_ItemSelected);
            _CatalogueService.ObjectChanged += new ObjectChangedHandler(_CatalogueService_ObjectChanged);
            _TermbaseService.TermbaseListChanged += new TermbaseListChangedHandler(_TermbaseService_TermbaseListChanged);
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

        private void SetState(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // A null or disconnected termbase disables the action and refreshes the value.
            if (termbase == null || !TermbaseUtilities.CheckTermbaseConnection(termbase, false))
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }

            // For a connected termbase the flag is just Information.Local, so a server termbase
            // stays disabled.
            _CatalogueService.SetActionEnabled(GetType().ToString(), termbase.Information.Local);
            UpdateValue();
        }

        private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
        {
            // A non-empty list leaves whatever the last selection event set.
            if (termbases.Count == 0)
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
            }
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return _CatalogueService.GetActionEnabled(GetType().ToString());
        }

    }
}
