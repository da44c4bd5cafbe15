/*
 * Gives a view or view part its own layer over a parent toolbar manager. Toolbars reached by
 * index, id or enumeration are wrapped in a SubToolBar, which is cached and keyed by the parent's
 * toolbar. Toolbars added here are created by the parent as sub toolbars owned by this manager.
 * Setting VisibleInParent passes the value to every cached wrapper and shows or hides only the
 * owned ones. The parent's events are raised again with this manager as sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// A view's or view part's share of a toolbar manager: toolbars it adds are its own and are
	/// shown and hidden with it; toolbars of the parent are wrapped so that items added through
	/// them follow this manager's visibility too.
	/// </summary>
	internal class SubToolBarManager : ISubToolBarManager
	{
		private readonly IToolBarManager _parentToolBarManager;
		private readonly IActionService _actionService;
		/// <summary>
		/// The key is always the parent's underlying toolbar, never a wrapper, so Wrap, AddToolBar
		/// and Remove all find the same entry.
		/// </summary>
		private readonly Dictionary<IToolBar, SubToolBar> _wrappers = new Dictionary<IToolBar, SubToolBar>();
		private bool _visibleInParent;

		public SubToolBarManager(IToolBarManager parentToolBarManager, IActionService actionService)
		{
			_parentToolBarManager = parentToolBarManager;
			_actionService = actionService;
			// Only the sender changes; the event args pass through as they are, and Updated gets
			// EventArgs.Empty.
			_parentToolBarManager.ToolBarShown += (s, e) => ToolBarShown?.Invoke(this, e);
			_parentToolBarManager.ToolBarHidden += (s, e) => ToolBarHidden?.Invoke(this, e);
			_parentToolBarManager.ToolBarAdded += (s, e) => ToolBarAdded?.Invoke(this, e);
			_parentToolBarManager.ToolBarRemoved += (s, e) => ToolBarRemoved?.Invoke(this, e);
			_parentToolBarManager.Updated += (s, e) => Updated?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler<ToolBarEventArgs> ToolBarShown;
		public event EventHandler<ToolBarEventArgs> ToolBarHidden;
		public event EventHandler<ToolBarEventArgs> ToolBarAdded;
		public event EventHandler<ToolBarEventArgs> ToolBarRemoved;
		public event EventHandler Updated;

		public IToolBarManager ParentToolBarManager => _parentToolBarManager;

		public bool VisibleInParent
		{
			get => _visibleInParent;
			set
			{
				_visibleInParent = value;

				// Toolbars that show are handled last row first, those that are hidden first row
				// first, so that the docked rows keep their order when they come back.
				var shown = _wrappers.Values.Where(t => t.IsShowing).OrderByDescending(t => t.DockedRow).ThenByDescending(t => t.DockedColumn);
				var hidden = _wrappers.Values.Where(t => !t.IsShowing).OrderBy(t => t.DockedRow).ThenBy(t => t.DockedColumn);
				// ToList evaluates both queries before any toolbar is shown or hidden, so changes
				// to IsShowing during the loop cannot move items between the two groups.
				foreach (var subToolBar in shown.Concat(hidden).ToList())
				{
					subToolBar.VisibleInParent = _visibleInParent;
					// Only the toolbars this manager added are shown and hidden with it.
					if (subToolBar.Owner == this)
					{
						subToolBar.ShowToolBarInternal(_visibleInParent);
					}
				}
			}
		}

		public IToolBar this[int index] => Wrap(_parentToolBarManager[index]);

		public IToolBar this[string toolBarId]
		{
			get
			{
				var toolBar = _parentToolBarManager[toolBarId];
				return toolBar == null ? null : Wrap(toolBar);
			}
		}

		public IToolBar AddToolBar(string id, string name, string description)
		{
			// The wrapper is cached only when the parent returns a SubToolBar, keyed by the
			// toolbar it wraps.
			var subToolBar = _parentToolBarManager.AddSubToolBar(this, id, name, description, new ToolBarDefaults(true));
			if (subToolBar is SubToolBar wrapper)
			{
				_wrappers[subToolBar.ParentCommandBar] = wrapper;
			}
			return subToolBar;
		}

		public void Remove(IToolBar toolBar)
		{
			// A toolbar owned by this manager is removed as a sub toolbar and dropped from the
			// cache; any other toolbar is removed from the parent directly.
			var key = toolBar is SubToolBar sub ? sub.ParentCommandBar : toolBar;
			if (_wrappers.TryGetValue(key, out var subToolBar) && subToolBar.Owner == this)
			{
				_parentToolBarManager.RemoveSubToolBar(subToolBar);
				_wrappers.Remove(key);
			}
			else
			{
				_parentToolBarManager.Remove(key);
			}
		}

		public void Remove(string toolBarId)
		{
			// An unknown id does nothing.
			var toolBar = _parentToolBarManager[toolBarId];
			if (toolBar != null)
			{
				Remove(toolBar);
			}
		}

		public void Update(bool force)
		{
			_parentToolBarManager.Update(force);
		}

		public void SaveState()
		{
			// Only wrappers cached here save state, that is, toolbars added or reached through
			// this manager.
			foreach (var subToolBar in _wrappers.Values)
			{
				subToolBar.SaveState();
			}
		}

		public ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string id, string name, string description, ToolBarDefaults defaults)
		{
			// A manager of this kind cannot host a further layer of sub toolbars.
			throw new NotSupportedException();
		}

		public void RemoveSubToolBar(ISubToolBar subToolBar)
		{
			throw new NotSupportedException();
		}

		public IEnumerator<IToolBar> GetEnumerator()
		{
			// The list is a snapshot of the parent's toolbars, and wrapping them fills the cache
			// as a side effect.
			return _parentToolBarManager.Select(Wrap).ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private IToolBar Wrap(IToolBar toolBar)
		{
			if (toolBar is SubToolBar wrapper)
			{
				// A wrapper passes through as it is, without having its visibility set again.
				return wrapper;
			}

			if (!_wrappers.TryGetValue(toolBar, out wrapper))
			{
				wrapper = new SubToolBar(_parentToolBarManager, toolBar, _actionService);
				_wrappers[toolBar] = wrapper;
			}
			// A cached wrapper is also set on every lookup, so it follows this manager's current
			// visibility.
			wrapper.VisibleInParent = VisibleInParent;
			return wrapper;
		}
	}
}
