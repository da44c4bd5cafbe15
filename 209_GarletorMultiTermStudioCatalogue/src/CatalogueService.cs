/*
 * Keeps the catalogue's current selection (object type, termbase and selected objects) along with
 * enabled flags for each action id, and passes changes on as events. Callers drive it through
 * SelectType, SelectItems, SetIndices and NotifyObjectChange. Each of these stores its state
 * before raising its event, so handlers that read CurrentType, CurrentTermbase or CurrentObjects
 * already see the new values. NotifyObjectChange and SwapLanguage work on whatever SelectType and
 * SelectItems last stored.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Catalogue
{
    [Service(Id="MultiTerm.Studio.CatalogueService",
        Name="Service_Catalogue_Name",
        Description="Service_Catalogue_Description",
        Scope=ServiceScope.Application)]
    internal class CatalogueService : AbstractService, ICatalogueService
    {
        private tCatalogueObjectType _CurrentType=tCatalogueObjectType.Type_None;
        private TermbaseStatus _CurrentTermbase;
        private List<ICatalogObject> _CurrentObjects;
        private Dictionary<string, bool> _ActionStates = new Dictionary<string, bool>();
        private bool unlocked=true;

        public event TypeSelectedHandler TypeSelected;
        public event TypeSelectedFinishedHandler TypeSelectedFinished;
        public event ItemSelectedHandler ItemSelected;
        public event ObjectChangedHandler ObjectChanged;
        public event CatalogueIndicesChangedHandler IndicesChanged;
        public event CatalogueLockChangedHandler LockChanged;

        public tCatalogueObjectType CurrentType { get { return _CurrentType; } }
        public TermbaseStatus CurrentTermbase { get { return _CurrentTermbase;}}
        public List<ICatalogObject> CurrentObjects {get { return _CurrentObjects;}}

        /// <summary>
        /// Starts as true. The setter raises LockChanged on every assignment, even when the value
        /// stays the same.
        /// </summary>
        public bool Unlocked
        {
            set 
            { 
                unlocked = value;
                if (LockChanged != null)
                {
                    LockChanged();
                }
            }
            get { return unlocked; }
        }

        public void SelectType(tCatalogueObjectType type, object catalogueItem, TermbaseStatus termbase)
        {
            // Both fields are stored before any event is raised. CurrentObjects keeps its earlier
            // value.
            _CurrentType = type;
            _CurrentTermbase = termbase;
            if (TypeSelected != null)
            {
                TypeSelected(type, catalogueItem, termbase);
            }
            // Raised only after every TypeSelected handler has returned.
            if (TypeSelectedFinished != null) 
            {
                TypeSelectedFinished();
            }
        }

        public void SelectItems(tCatalogueObjectType type, TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // The list reference is stored as given, and NotifyObjectChange later reads its first
            // element.
            _CurrentObjects = items;
            if (ItemSelected != null)
            {
                ItemSelected(type, termbase, items);
            }
        }

        public void SetActionEnabled(string id, bool enabled)
        {
            _ActionStates[id] = enabled;
        }

        public bool GetActionEnabled(string id)
        {
            // An id that was never set reports false instead of throwing.
            if (!_ActionStates.ContainsKey(id)) return false;
            return _ActionStates[id];
        }

        public void NotifyObjectChange()
        {
            // The name comes from the first selected object, or else from the termbase
            // information, or else stays null. The event is raised in all three cases.
            string name = null;
            if (_CurrentObjects != null && _CurrentObjects.Count > 0)
            {
                name = _CurrentObjects[0].Name;
            }
            else if (_CurrentTermbase != null)
            {
                name = _CurrentTermbase.Information.Name;
            }

            if (ObjectChanged != null)
            {
                ObjectChanged(_CurrentType, _CurrentTermbase, name);
            }
        }

        public void SwapLanguage()
        {
            if (_CurrentTermbase != null)
            {
                // The new target is the old source. The new source is the old target, unless that
                // target is marked TargetOnly, in which case the old source is used for the source
                // as well.
                IIndex index = (_CurrentTermbase.Target.TargetOnly)? _CurrentTermbase.Source : _CurrentTermbase.Target;
                SetIndices(index, _CurrentTermbase.Source);
            }
        }

        public void SetIndices(IIndex source, IIndex target)
        {
            if (_CurrentTermbase != null)
            {
                _CurrentTermbase.Source = source;
                _CurrentTermbase.Target = target;
            }
            // Raised even when there is no current termbase; handlers then get null for it and
            // nothing is stored.
            if (IndicesChanged != null)
            {
                IndicesChanged(_CurrentTermbase, source, target);
            }
        }
    }
}
