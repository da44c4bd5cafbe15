/*
 * Decides whether the process command is enabled; only list groups and classic views can ever
 * enable it. Type and item selection both feed SetState with the event's termbase, and type
 * selection passes no items. The result is kept as a per-class flag in the catalogue service, and
 * GetValue pairs that flag with Unlocked.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanProcessCondition : GenericCatalogueCondition
    {
        protected override void OnServiceContextChanged()
        {
            base.OnServiceContextChanged();

            _CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);
            _CatalogueService.ItemSelected += new ItemSelectedHandler(_CatalogueService_ItemSelected);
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
            // This exit refreshes the value before returning, so the visible state stays current.
            if (termbase == null || !TermbaseUtilities.CheckTermbaseConnection(termbase, false))
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
            // The read-only check applies only inside the list group and classic view branch. The
            // other listed types are disabled whatever the termbase state, and unlisted types keep
            // the previous flag.
            switch (type)
            {
                case tCatalogueObjectType.ListGroup:
                case tCatalogueObjectType.ClassicView:
                    if (termbase.IsReadOnly)
                    {
                        _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    }
                    else
                    {
                        // Needs exactly one item that is not of counter usability, so a type
                        // selection, which passes null items, always disables it here.
                        bool itemOK = (items != null) && ((items.Count == 1) && (items[0].Usability != CatalogUsabilityTypes.catUsabilityCounter));
                        _CatalogueService.SetActionEnabled(GetType().ToString(), itemOK);
                    }
                    break;

                case tCatalogueObjectType.StructureGroup:
                case tCatalogueObjectType.StructureField:
                case tCatalogueObjectType.TermbaseDefinition:
                case tCatalogueObjectType.ListField:
                case tCatalogueObjectType.IndexLanguage:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
            }
            // Runs for every switch outcome, so the value is refreshed even when an unlisted type
            // left the flag unchanged.
            UpdateValue();
            return;
        }

        private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
        {
            // A termbase list change does not recompute the flag; it only re-evaluates with the
            // stored one.
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return (_CatalogueService.GetActionEnabled(GetType().ToString())
                && (_CatalogueService.Unlocked));
        }

    }
}
