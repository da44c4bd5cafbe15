/*
 * Decides whether the update command is enabled, which can happen only for a single selected
 * structure field. Type and item selection events run SetState with the event's termbase. A
 * missing, disconnected or read-only termbase disables it, and otherwise the switch fixes the flag
 * per type. The flag lives in the catalogue service under this class's name, and GetValue also
 * requires Unlocked.
 */
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanUpdateCondition : GenericCatalogueCondition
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
            // Read-only is checked before the switch, so it disables every type, including
            // StructureField.
            if (termbase.IsReadOnly)
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
            // Each listed type other than StructureField is set false explicitly. A type outside
            // the switch keeps its previous flag, and UpdateValue still runs afterwards.
            switch (type)
            {
                case tCatalogueObjectType.IndexLanguage:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.TermbaseDefinition:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.ClassicView:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.ListGroup:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.StructureGroup:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.ListField:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.StructureField:
                    // Example: one selected structure field with non-counter usability enables it;
                    // two fields, a counter field, or the null items from a type selection disable
                    // it.
                    bool itemOK = (items != null) && ((items.Count == 1) && (items[0].Usability != CatalogUsabilityTypes.catUsabilityCounter));
                    _CatalogueService.SetActionEnabled(GetType().ToString(), itemOK);
                    break;
            }
            UpdateValue();
        }

        private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
        {
            // Recomputes nothing; it only re-evaluates GetValue against the stored flag and
            // Unlocked.
            UpdateValue();
        }

        protected override bool GetValue()
        {
            // The flag alone is not enough: while an action holds the catalogue locked, the
            // command stays disabled.
            return (_CatalogueService.GetActionEnabled(GetType().ToString())
                && (_CatalogueService.Unlocked));
        }
    }
}
