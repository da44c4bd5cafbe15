/*
 * Decides whether the edit command is enabled for the selected catalogue object. Type and item
 * selection events both run SetState, which stores a per-class flag in the catalogue service. Type
 * selection passes no items, so the field, group and view types end up disabled until a single
 * item is selected. GetValue combines that flag with the service's Unlocked state, and lock
 * changes from the base class or a termbase list change only re-read it.
 */
using System;
using System.Collections.Generic;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanEditCondition : GenericCatalogueCondition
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
            if (termbase.IsReadOnly)
            {
                _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                UpdateValue();
                return;
            }
            // Types not named in the switch leave the stored flag as it was, but UpdateValue still
            // runs.
            switch (type)
            {
                case tCatalogueObjectType.IndexLanguage:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), false);
                    break;
                case tCatalogueObjectType.TermbaseDefinition:
                    _CatalogueService.SetActionEnabled(GetType().ToString(), termbase.CanEditTermbaseDefinition);
                    break;
                case tCatalogueObjectType.StructureField:
                case tCatalogueObjectType.ListField:
                case tCatalogueObjectType.StructureGroup:
                case tCatalogueObjectType.ListGroup:
                case tCatalogueObjectType.ClassicView:
                    // Needs exactly one selected item whose usability is not the counter kind; two
                    // selected items, or none, give false.
                    bool itemOK = (items != null) && ((items.Count == 1) && (items[0].Usability != CatalogUsabilityTypes.catUsabilityCounter));
                    bool nameOK = true;
                    if (itemOK)
                    {
                        // Editing needs a named owner, so an empty OwnerName disables it. On a
                        // server termbase the owner must also match the connected user name,
                        // ignoring case: user 'editor' with owner 'EDITOR' enables it, while owner
                        // 'other' disables it. On a local termbase any non-empty owner enables it.
                        nameOK = ("" == items[0].OwnerName);
                        if(!termbase.Information.Local)
                            nameOK |= (termbase.Information.Connector.ServerInfo.User.UserName.ToLowerInvariant() != items[0].OwnerName.ToLowerInvariant());
                    }
                    _CatalogueService.SetActionEnabled(GetType().ToString(), itemOK && (!nameOK));
                    break;
            }
            UpdateValue();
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
