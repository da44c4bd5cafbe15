/*
 * Decides whether the save command is enabled. SetState runs on type and item selection and first
 * rejects a missing or disconnected termbase. It then decides per type: index languages never, the
 * termbase definition when the current termbase can import or export, and field, group and view
 * types when exactly one non-default-layout item is selected. GetValue combines the stored flag
 * with Unlocked.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Client.UI.Viewer;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanSaveCondition : GenericCatalogueCondition
    {
        protected override void OnServiceContextChanged()
        {
            base.OnServiceContextChanged();

            _CatalogueService.ItemSelected += new ItemSelectedHandler(_CatalogueService_ItemSelected);
            _CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);
            _TermbaseService.TermbaseListChanged += new TermbaseListChangedHandler(_TermbaseService_TermbaseListChanged);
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
            if (termbase == null || !TermbaseUtilities.CheckTermbaseConnection(termbase, false))
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }

            // There is no read-only check here, so a read-only but connected termbase can still
            // enable saving; unlisted types keep the previous flag.
            switch (type)
            {
                case tCatalogueObjectType.IndexLanguage:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;

                case tCatalogueObjectType.TermbaseDefinition:
                    // Reads CanExport and CanImport from the service's CurrentTermbase, not from
                    // the termbase passed with the event.
                    bool itemOK = ((_CatalogueService.CurrentTermbase.CanExport) || (_CatalogueService.CurrentTermbase.CanImport));
                    _CatalogueService.SetActionEnabled(GetType().ToString(), itemOK);
                    break;

                case tCatalogueObjectType.StructureField:
                case tCatalogueObjectType.ListField:
                case tCatalogueObjectType.StructureGroup:
                case tCatalogueObjectType.ListGroup:
                case tCatalogueObjectType.ClassicView:
                    // Counter usability is not checked here. Example: one selected item that is
                    // not a default layout gives true, while a type selection passes null items
                    // and gives false.
                    bool itemOK2 = (items != null) && ((items.Count == 1));
                    bool result = itemOK2 && !IsDefaultLayout(items);
                    _CatalogueService.SetActionEnabled(GetType().ToString(), result);
                    break;
            }
            UpdateValue();
        }

        private bool IsDefaultLayout(List<ICatalogObject> items)
        {
            // Stops at the first default layout; by the time it is called, items holds exactly one
            // entry.
            foreach (ICatalogObject item in items)
            {
                if (item.IsDefaultLayout())
                {
                    return true;
                }
            }
            return false;
        }

        private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return (_CatalogueService.GetActionEnabled(GetType().ToString())
                && (_CatalogueService.Unlocked));
        }

    }
}
