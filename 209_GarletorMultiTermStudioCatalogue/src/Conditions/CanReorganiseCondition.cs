/*
 * Enables the reorganise command whenever the termbase service lists at least one local termbase.
 * Every event it handles ignores its arguments and recomputes from _TermbaseService.Termbases.
 * GetValue returns the stored flag without checking Unlocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanReorganiseCondition : GenericCatalogueCondition
    {
        protected override void OnServiceContextChanged()
        {
            base.OnServiceContextChanged();

            _CatalogueService.TypeSelected += new TypeSelectedHandler(_CatalogueService_TypeSelected);
            _TermbaseService.TermbaseListChanged += new TermbaseListChangedHandler(_TermbaseService_TermbaseListChanged);
            _TermbaseService.TermbaseActivated += new TermbaseActivatedHandler(_TermbaseService_TermbaseActivated);

            // Computed once on subscription so the value is correct before any event arrives.
            SetCondition(_TermbaseService.Termbases);
        }

        private void _TermbaseService_TermbaseActivated(TermbaseStatus termbase)
        {
            SetCondition(_TermbaseService.Termbases);
        }

        private void _CatalogueService_TypeSelected(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
        {
            SetCondition(_TermbaseService.Termbases);
        }

        private void _TermbaseService_TermbaseListChanged(List<TermbaseStatus> termbases)
        {
            SetCondition(_TermbaseService.Termbases);
        }

        private void SetCondition(IEnumerable<TermbaseStatus> termbases)
        {
            var localTermbases = termbases.Where(termbase => termbase.Information.Local);

            // Distinct().Count() > 0 is true as soon as one local termbase exists. A list of one
            // server and one local termbase gives true, and an all-server or empty list gives
            // false.
            _CatalogueService.SetActionEnabled(this.GetType().ToString(),
                                               (localTermbases.Distinct().Count() > 0));
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return _CatalogueService.GetActionEnabled(GetType().ToString());
        }
    }
}
