using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// A project's translation provider cascade, for all its language directions or for one of
    /// them. Changes made between <see cref="BeginEdit"/> and <see cref="EndEdit"/> are announced
    /// once, through <see cref="CascadeItemChanged"/>.
    /// </summary>
    public class ProjectCascadeItem : ICopyable<ProjectCascadeItem>
    {
        private IList<ProjectCascadeEntryItem> _cascadeEntryItems;
        private bool _overrideParent;
        private bool _stopSearchingWhenResultsFound;
        private ProjectCascadeItem _editCopy;

        public ProjectCascadeItem(List<ProjectCascadeEntryItem> cascadeEntryItems, bool overrideParent, bool stopSearchingWhenResultsFound)
        {
            _cascadeEntryItems = cascadeEntryItems ?? new List<ProjectCascadeEntryItem>();
            _overrideParent = overrideParent;
            _stopSearchingWhenResultsFound = stopSearchingWhenResultsFound;
        }

        /// <summary>
        /// Raised when the cascade changed, with its values before and after the change.
        /// </summary>
        public event EventHandler<CascadeItemChangedEventArgs> CascadeItemChanged;

        /// <summary>
        /// The entries of the cascade, in search order.
        /// </summary>
        public IList<ProjectCascadeEntryItem> CascadeEntryItems
        {
            get { return _cascadeEntryItems; }
            set { ChangeWith(() => _cascadeEntryItems = value ?? new List<ProjectCascadeEntryItem>()); }
        }

        /// <summary>
        /// True when this cascade is used instead of the one of the level above it.
        /// </summary>
        public bool OverrideParent
        {
            get { return _overrideParent; }
            set { ChangeWith(() => _overrideParent = value); }
        }

        /// <summary>
        /// True when the search stops at the first entry that gives results.
        /// </summary>
        public bool StopSearchingWhenResultsFound
        {
            get { return _stopSearchingWhenResultsFound; }
            set { ChangeWith(() => _stopSearchingWhenResultsFound = value); }
        }

        /// <summary>
        /// Starts a group of changes that is announced once, at <see cref="EndEdit"/>.
        /// </summary>
        public void BeginEdit()
        {
            if (_editCopy == null)
            {
                _editCopy = Copy();
            }
        }

        /// <summary>
        /// Ends a group of changes and announces them if there were any.
        /// </summary>
        public void EndEdit()
        {
            ProjectCascadeItem old = _editCopy;
            _editCopy = null;
            if (old != null && !old.HasSameValues(this))
            {
                OnCascadeItemChanged(old);
            }
        }

        /// <summary>
        /// Ends a group of changes and puts back the values from before it.
        /// </summary>
        public void CancelEdit()
        {
            ProjectCascadeItem old = _editCopy;
            _editCopy = null;
            if (old != null)
            {
                SetValues(old);
            }
        }

        /// <summary>
        /// Takes over the values of another cascade.
        /// </summary>
        public void Update(ProjectCascadeItem other)
        {
            ProjectCascadeItem copy = other.Copy();
            ChangeWith(() => SetValues(copy));
        }

        /// <summary>
        /// A copy of the cascade with copies of its entries, without event handlers.
        /// </summary>
        public ProjectCascadeItem Copy()
        {
            return new ProjectCascadeItem(_cascadeEntryItems.Select(e => e.Copy()).ToList(), _overrideParent, _stopSearchingWhenResultsFound);
        }

        private void SetValues(ProjectCascadeItem other)
        {
            _cascadeEntryItems = other._cascadeEntryItems;
            _overrideParent = other._overrideParent;
            _stopSearchingWhenResultsFound = other._stopSearchingWhenResultsFound;
        }

        private bool HasSameValues(ProjectCascadeItem other)
        {
            return other._overrideParent == _overrideParent
                && other._stopSearchingWhenResultsFound == _stopSearchingWhenResultsFound
                && other._cascadeEntryItems.SequenceEqual(_cascadeEntryItems);
        }

        private void ChangeWith(Action change)
        {
            if (_editCopy != null)
            {
                change();
                return;
            }
            ProjectCascadeItem old = Copy();
            change();
            if (!old.HasSameValues(this))
            {
                OnCascadeItemChanged(old);
            }
        }

        private void OnCascadeItemChanged(ProjectCascadeItem old)
        {
            EventHandler<CascadeItemChangedEventArgs> handler = CascadeItemChanged;
            if (handler != null)
            {
                handler(this, new CascadeItemChangedEventArgs(old, this));
            }
        }
    }
}
