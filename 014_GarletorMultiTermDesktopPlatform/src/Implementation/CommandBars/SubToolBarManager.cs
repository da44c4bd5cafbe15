/*
 * Presents a parent toolbar manager's toolbars to one window's command bar site through SubToolBar
 * wrappers. Wrappers are cached per underlying toolbar in _wrappers, so repeated lookups return
 * the same wrapper. Indexers and enumeration wrap whatever the parent returns, while AddToolBar
 * asks the parent to create a sub toolbar owned by this manager. Parent events are re-raised with
 * this manager as sender. VisibleInParent is pushed to every cached wrapper, but only wrappers
 * owned by this manager are actually shown or hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Exposes a toolbar manager that references similtanously exisiting toolbars within multiple "Window" command bar site owners.
	/// </summary>
	internal class SubToolBarManager : ISubToolBarManager
	{
		private IToolBarManager _parentToolBarManager;
		/// <summary>
		/// Starts false; Wrap copies it onto each wrapper it returns, so new wrappers match the
		/// current setting.
		/// </summary>
		private bool _visibleInParent = false;
		/// <summary>
		/// Keyed by the parent's toolbar, never by a wrapper; Unwrap turns a wrapper back into this
		/// key before lookups and removals.
		/// </summary>
		private Dictionary<IToolBar, SubToolBar> _wrappers;

		#region Constuctor
		public SubToolBarManager(IToolBarManager parentToolBarManager)
		{
			_parentToolBarManager = parentToolBarManager;
			_wrappers = new Dictionary<IToolBar, SubToolBar>();

            // Subscribed here so that changes in the parent are re-raised as this manager's own
            // events.
            _parentToolBarManager.ToolBarHidden+=new EventHandler<ToolBarEventArgs>(_parentToolBarManager_ToolBarHidden);
            _parentToolBarManager.ToolBarShown += new EventHandler<ToolBarEventArgs>(_parentToolBarManager_ToolBarShown);
            _parentToolBarManager.ToolBarAdded += new EventHandler<ToolBarEventArgs>(_parentToolBarManager_ToolBarAdded);
            _parentToolBarManager.ToolBarRemoved+=new EventHandler<ToolBarEventArgs>(_parentToolBarManager_ToolBarRemoved);
            _parentToolBarManager.Updated +=new EventHandler(_parentToolBarManager_Updated);
		}
		#endregion

        #region EventHandlers
        /// <summary>
        /// Re-raised with this manager as sender and empty arguments.
        /// </summary>
        void _parentToolBarManager_Updated(object sender, EventArgs e)
        {
            if (Updated != null)
                Updated(this, EventArgs.Empty);
        }

        #endregion

		#region Events
        public event EventHandler<ToolBarEventArgs> ToolBarShown;
        public event EventHandler<ToolBarEventArgs> ToolBarHidden;
        public event EventHandler<ToolBarEventArgs> ToolBarAdded;
        public event EventHandler<ToolBarEventArgs> ToolBarRemoved;
        public event EventHandler Updated;

		#endregion
		
		#region Public Properties
		public IStudioWindow Window
		{
			get 
			{
                return _parentToolBarManager.Window;
			}
		}

		public bool VisibleInParent
		{
			get
			{ 
                return _visibleInParent; 
			}
			// Applies the new value in two passes: first the showing toolbars, sorted descending
			// by docked row then column, then the hidden ones, sorted ascending. Every cached
			// wrapper gets the flag, but ShowToolBarInternal only runs on wrappers whose owner is
			// this manager, so parent-owned wrappers only record it.
			set 
            {
                _visibleInParent= value;

                List<SubToolBar> shown = new List<SubToolBar>();
                foreach (SubToolBar subToolBar in _wrappers.Values)
                {
                    if (subToolBar.IsShowing == true)
                    {
                        shown.Add(subToolBar);
                    }
                }
                // Passing true makes the comparer negate its results, so the showing list runs
                // from the highest docked row and column to the lowest.
                shown.Sort(new ToolBarComparer(true));

                List<SubToolBar> hidden = new List<SubToolBar>();
                foreach (SubToolBar subToolBar in _wrappers.Values)
                {
                    if (subToolBar.IsShowing == false)
                    {
                        hidden.Add(subToolBar);
                    }
                }
                hidden.Sort(new ToolBarComparer(false));

                foreach (SubToolBar subToolBar in shown)
                {
                    subToolBar.VisibleInParent = _visibleInParent;
                    if (subToolBar.Owner == this)
                        subToolBar.ShowToolBarInternal(_visibleInParent);
                }

                foreach (SubToolBar subToolBar in hidden)
                {
                    subToolBar.VisibleInParent = _visibleInParent;
                    if (subToolBar.Owner == this)
                        subToolBar.ShowToolBarInternal(_visibleInParent);
                } 
            }
		}

		public IToolBarManager ParentToolBarManager
		{
            get 
            { 
                return _parentToolBarManager; 
            }
		}
		#endregion

		#region Indexers
        /// <summary>
        /// Wrapped as not owned, so a new wrapper's owner is the parent manager. A toolbar already
        /// wrapped or added here comes back from the cache with its original owner.
        /// </summary>
        public IToolBar this[int index]
        {
            get { return Wrap(_parentToolBarManager[index],false); }
            
        }

        /// <summary>
        /// Returns null rather than a wrapper when the parent has no toolbar with this id.
        /// </summary>
        public IToolBar this[string toolBarId]
        {
            get
            {
                IToolBar toolBar = _parentToolBarManager[toolBarId];
                if (toolBar == null)
                    return null;
                else
                    return Wrap(toolBar, false);
            }
        }
		#endregion

		#region IToolBarManager Members
		
		/// <summary>
		/// Counts all of the parent's toolbars, not only those added through this manager.
		/// </summary>
		public int Count
		{
			get 
			{
                return _parentToolBarManager.Count;
			}
		}
		public IToolBar AddToolBar(string toolBarId, string name, string description)
		{
			return AddToolBar(toolBarId,name,description, true);
		}

		public IToolBar AddToolBar(string toolBarId, string name, string description, bool defaultVisibility)
		{
            return AddToolBar(toolBarId, name, description, new ToolBarDefaults(defaultVisibility));
		}

		/// <summary>
		/// The parent creates the sub toolbar with this manager passed in. Its cache entry is keyed
		/// by the underlying ParentCommandBar, so later wraps of that toolbar reuse it; the cast
		/// throws InvalidCastException if the parent returns another ISubToolBar type.
		/// </summary>
		public IToolBar AddToolBar(string toolBarId, string name, string description, ToolBarDefaults defaults)
		{
            ISubToolBar subToolBar= _parentToolBarManager.AddSubToolBar(this, toolBarId, name, description, defaults);
            _wrappers[subToolBar.ParentCommandBar] = (SubToolBar)subToolBar;
            return subToolBar;         
		}

        /// <summary>
        /// A toolbar found in the cache is removed through the parent's RemoveSubToolBar and
        /// dropped from the cache. Otherwise the argument is passed, still wrapped if it was, to
        /// the parent's plain Remove.
        /// </summary>
        public void Remove(IToolBar toolBar)
        {
            SubToolBar subToolBar;
            IToolBar key = Unwrap(toolBar);
            if (_wrappers.TryGetValue(key, out subToolBar))
            {
                _parentToolBarManager.RemoveSubToolBar(subToolBar);
                _wrappers.Remove(key);
            }
            else
            {
                _parentToolBarManager.Remove(toolBar);            
            }
        }

        public void Remove(string toolBarId)
        {
            // Looked up before removal because the parent no longer returns it afterwards; a
            // wrapper is unwrapped to the parent toolbar used as the cache key.
            IToolBar toolBar = Unwrap(_parentToolBarManager[toolBarId]);
            _parentToolBarManager.Remove(toolBarId);
            if (toolBar != null)
                _wrappers.Remove(toolBar);
        }

		public void Update(bool force)
		{
            _parentToolBarManager.Update(force);
            // Tool bar has fired an update event so our sub toolbar managers will be auto-updated too
		}
		#endregion

		#region IEnumerable<IToolBar> Members
		public IEnumerator<IToolBar> GetEnumerator()
		{
            return new EnumeratorWrapper(this,_parentToolBarManager.GetEnumerator());
		}
		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new EnumeratorWrapper(this, _parentToolBarManager.GetEnumerator());
		}
		#endregion

        #region Private methods
        /// <summary>
        /// Defaults to caching the wrapper.
        /// </summary>
        protected SubToolBar Wrap(IToolBar toolBar,bool owned)
        {
            return Wrap(toolBar, owned, true);
        }

        /// <summary>
        /// An argument that is already a SubToolBar is returned as it is, without syncing
        /// visibility. Otherwise the cached wrapper is reused or a new one is made, owned by this
        /// manager when owned is true and by the parent manager otherwise. With storeWrapper false,
        /// a new wrapper is left out of the cache. Every wrapper returned past the early exit gets
        /// VisibleInParent copied onto it.
        /// </summary>
        protected SubToolBar Wrap(IToolBar toolBar, bool owned,bool storeWrapper)
        {
            SubToolBar wrapper = toolBar as SubToolBar;
            if (wrapper!=null)
                return wrapper;
            if (!_wrappers.TryGetValue(toolBar, out wrapper))
            {
                wrapper = new SubToolBar(owned ? this : ParentToolBarManager, toolBar);
                if (storeWrapper)
                    _wrappers[toolBar] = wrapper;
            }
            wrapper.VisibleInParent = VisibleInParent;
            return wrapper;
        }

        /// <summary>
        /// Null in gives null out; a wrapper yields its ParentCommandBar, and anything else is
        /// already a cache key.
        /// </summary>
        protected static IToolBar Unwrap(IToolBar toolBar)
        {
            if (toolBar == null)
                return null;
            SubToolBar wrapper = toolBar as SubToolBar;
            if (wrapper != null)
                return wrapper.ParentCommandBar;
            return toolBar;
        }
        #endregion

        #region ISubToolBarManager Members

        /// <summary>
        /// This manager cannot host further sub toolbars, so the ISubToolBarManager creation,
        /// removal and ParentCommandBar members throw NotSupportedException.
        /// </summary>
        public ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string id, string name, string description, bool defaultVisibility)
        {
            throw new NotSupportedException();
        }

        public ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string id, string name, string description, ToolBarDefaults defaults)
        {
            throw new NotSupportedException();
        }

        public void RemoveSubToolBar(ISubToolBar subToolBar)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only cached wrappers save state; toolbars never wrapped by this manager are left to the
        /// parent.
        /// </summary>
        public void SaveState()
        {
            foreach (SubToolBar subToolBar in _wrappers.Values)
            {
                subToolBar.SaveState();
            }
        }

        public ICommandBar ParentCommandBar
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// The toolbar in the arguments is forwarded as received from the parent, not wrapped.
        /// </summary>
        void _parentToolBarManager_ToolBarAdded(object sender, ToolBarEventArgs e)
        {
            this.OnToolBarAdded(e.ToolBar);
        }

        void _parentToolBarManager_ToolBarRemoved(object sender, ToolBarEventArgs e)
        {
            this.OnToolBarRemoved(e.ToolBar);
        }

        void _parentToolBarManager_ToolBarShown(object sender, ToolBarEventArgs e)
        {
            this.OnToolBarShown(e.ToolBar);

        }

        void _parentToolBarManager_ToolBarHidden(object sender, ToolBarEventArgs e)
        {
            this.OnToolBarHidden(e.ToolBar);
        }

        #endregion

        #region Events
        protected virtual void OnToolBarAdded(IToolBar toolBar)
        {
            if (this.ToolBarAdded != null)
                this.ToolBarAdded(this, new ToolBarEventArgs(toolBar));
        }

        protected virtual void OnToolBarRemoved(IToolBar toolBar)
        {
            if (this.ToolBarRemoved != null)
                this.ToolBarRemoved(this, new ToolBarEventArgs(toolBar));
        }

        protected virtual void OnToolBarShown(IToolBar toolBar)
        {
            if (this.ToolBarShown != null)
                this.ToolBarShown(this, new ToolBarEventArgs(toolBar));
        }

        protected virtual void OnToolBarHidden(IToolBar toolBar)
        {
            if (this.ToolBarHidden != null)
                this.ToolBarHidden(this, new ToolBarEventArgs(toolBar));
        }

        /// <summary>
        /// Orders by docked row, then by docked column; equal positions compare as 0.
        /// </summary>
        private class ToolBarComparer:Comparer<SubToolBar>
        {
            private int _reverse = 1;

            public ToolBarComparer(bool reverse)
            {
                if (reverse == true) _reverse = -1;
            }

            #region IComparer<SubToolBar> Members

            /// <summary>
            /// Example: x at row 0 column 2 and y at row 0 column 5 compare as -1 normally, but as
            /// 1 with reverse, so y sorts first.
            /// </summary>
            public override int Compare(SubToolBar x, SubToolBar y)
            {
                if (x.DockedRow < y.DockedRow) return -1 * _reverse;
                if (x.DockedRow > y.DockedRow) return 1 * _reverse;

                if (x.DockedColumn < y.DockedColumn) return -1 * _reverse;
                if (x.DockedColumn > y.DockedColumn) return 1 * _reverse;

                return 0;

            }

            #endregion
        }

        #endregion

		#region Nested type: EnumeratorWrapper

		/// <summary>
		/// Enumerates the parent's toolbars and wraps each one on every read of Current, through
		/// Wrap with owned false; the cache keeps repeated reads returning the same wrapper.
		/// Moving, resetting and disposing go straight to the parent's enumerator.
		/// </summary>
		private class EnumeratorWrapper : IEnumerator<IToolBar>
		{
			private SubToolBarManager _subToolBarManager;
			private IEnumerator<IToolBar> _typedEnumerator;

            public EnumeratorWrapper(SubToolBarManager subToolBarManager, IEnumerator<IToolBar> enumerator)
			{
				_subToolBarManager = subToolBarManager;
				_typedEnumerator = enumerator;
			}

			#region IEnumerator<IToolBar> Members

            public IToolBar Current
			{
				get { return _subToolBarManager.Wrap(_typedEnumerator.Current,false); }
			}

			#endregion

			#region IDisposable Members

			public void Dispose()
			{
				_typedEnumerator.Dispose();
			}

			#endregion

			#region IEnumerator Members

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				return _typedEnumerator.MoveNext();
			}

			public void Reset()
			{
				_typedEnumerator.Reset();
			}

			#endregion
		}

		#endregion
	}
}
