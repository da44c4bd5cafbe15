/*
 * Decides whether the selected catalogue objects can be deleted. Item and type selection both
 * route to SetState, which stores a per-class enabled flag in the catalogue service before
 * refreshing. GetValue returns that flag only while the service is Unlocked. For definitions, the
 * ownership of each selected object also decides the flag.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;


namespace Garletor.MultiTerm.Studio.Catalogue.Conditions
{
    public class CanDeleteCondition : GenericCatalogueCondition
	{
		#region Context

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();

			_CatalogueService.TypeSelected += _CatalogueService_TypeSelected;
			_CatalogueService.ItemSelected += _CatalogueService_ItemSelected;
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
			switch (type)
			{
                case tCatalogueObjectType.TermbaseType:
					_CatalogueService.SetActionEnabled(GetType().ToString(), false);
					break;
                case tCatalogueObjectType.DefFilter:
                case tCatalogueObjectType.DefInputModel:
							case tCatalogueObjectType.MonolingualImport:
						case tCatalogueObjectType.MonolingualExport:
							case tCatalogueObjectType.Layout:
				{
                    // unuseableObject starts as true, so an empty or null selection can never
                    // enable deletion, even without entering the loop.
                    bool enabled = items != null && items.Count >= 1;
                    bool unuseableObject = true;

                    if (enabled)
                    {
						foreach (ICatalogObject o in items)
						{
							// The loop stops at the first blocking item. An object blocks deletion
							// if it has an empty owner name, or if the termbase is not local and
							// its owner differs from the connected server user. The comparison
							// ignores case, so owner "Ann" matches user "ann".
							unuseableObject = (o.OwnerName == "");
							unuseableObject |= !termbase.Information.Local && termbase.Information.Connector.ServerInfo.User.UserName.ToLower() != o.OwnerName.ToLower();
								if (unuseableObject)
									break;
						}
                    }
                    // With three items where only the third has a different owner, the loop ends
                    // with unuseableObject true and the action is disabled.
                    _CatalogueService.SetActionEnabled(GetType().ToString(), enabled && !unuseableObject);
					break;
				}
                case tCatalogueObjectType.Termbase:
				{
					_CatalogueService.SetActionEnabled(GetType().ToString(), false);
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

		protected override bool GetValue()
		{
			return _CatalogueService.GetActionEnabled(this.GetType().ToString()) && _CatalogueService.Unlocked;
		}

		#endregion
	}
}
