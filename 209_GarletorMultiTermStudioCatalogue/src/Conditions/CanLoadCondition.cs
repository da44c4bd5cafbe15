/*
 * Decides whether the load command is enabled. For a connected, writable termbase, type selection
 * sets a fixed flag per catalogue type and enables only field, group and view types. Item
 * selection then narrows it, turning it off when any selected object is a default layout. The flag
 * is stored in the catalogue service under this class's name, and GetValue also requires Unlocked.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Client.UI.Viewer;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanLoadCondition : GenericCatalogueCondition
    {
        protected override void OnServiceContextChanged()
        {
            base.OnServiceContextChanged();

            _CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);
            _CatalogueService.ItemSelected += new ItemSelectedHandler(_CatalogueService_ItemSelected);
            _TermbaseService.TermbaseListChanged += new TermbaseListChangedHandler(_TermbaseService_TermbaseListChanged);
        }

        private bool IsDefaultLayout(List<ICatalogObject> items)
        {
            // Returns on the first default layout found; an empty list yields false.
            foreach (ICatalogObject item in items)
            {
                if (item.IsDefaultLayout())
                {
                    return true;
                }
            }
            return false;
        }

        private void _CatalogueService_ItemSelected(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
        {
          
            // A null items list leaves the previous flag untouched. A selection containing any
            // default layout disables loading, and a read-only or disconnected termbase keeps it
            // disabled.
            if (items != null)
            {
                // Example: a connected, writable termbase with two selected items, one of them a
                // default layout, gives writable true but the flag false.
                bool writable = termbase != null && TermbaseUtilities.CheckTermbaseConnection(termbase, false) && !termbase.IsReadOnly;
                _CatalogueService.SetActionEnabled(GetType().ToString(), writable && !IsDefaultLayout(items));
                UpdateValue();
            }
        }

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
            // This decision ignores the selection; an unlisted type keeps its previous flag, and
            // UpdateValue still runs.
            switch (type)
            {
                case tCatalogueObjectType.TermbaseDefinition:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;

                case tCatalogueObjectType.StructureField:
                case tCatalogueObjectType.ListField:
                case tCatalogueObjectType.StructureGroup:
                case tCatalogueObjectType.ListGroup:
                case tCatalogueObjectType.ClassicView:
                    // Set true here without looking at any items; a following item selection can
                    // still clear it.
                    _CatalogueService.SetActionEnabled(GetType().ToString(), true);
                    break;

                case tCatalogueObjectType.IndexLanguage:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
            }
            UpdateValue();
        }

        private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
        {
            // Only re-reads the stored flag; the list contents do not change it.
            UpdateValue();
        }

        protected override bool GetValue()
        {
            // Both the stored flag and Unlocked must hold, so the command stays disabled while an
            // action has the catalogue locked.
            return (_CatalogueService.GetActionEnabled(GetType().ToString())
                && (_CatalogueService.Unlocked));
        }
    }
}
