using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	/// <summary>
	/// Keeps the toolbar wrappers in creation order, mirrors them into the native manager and
	/// raises events when toolbars are added, removed, shown or hidden.
	/// </summary>
	internal class IgToolBarManager : IToolBarManager
	{
		private readonly IStudioWindow _window;
		private readonly UltraToolbarsManager _nativeManager;
		private readonly List<IToolBar> _toolBars = new List<IToolBar>();

		public IgToolBarManager(IStudioWindow window, UltraToolbarsManager nativeManager)
		{
			_window = window;
			_nativeManager = nativeManager;
			_nativeManager.ToolbarModified += _nativeManager_ToolbarModified;
		}

		private void _nativeManager_ToolbarModified(object sender, ToolbarModifiedEventArgs e)
		{
			// Docking-area show and hide changes are forwarded as Shown and Hidden events; the
			// toolbar is looked up by its key, which is its id.
			if (e.ToolbarChangeType == ToolbarChangeType.ShowToolbarInDockingArea)
			{
				IToolBar toolBar = this[e.Toolbar.Key];
				OnToolBarShown(toolBar);
			}
			else if (e.ToolbarChangeType == ToolbarChangeType.HideToolbar)
			{
				IToolBar toolBar = this[e.Toolbar.Key];
				OnToolBarHidden(toolBar);
			}
		}

		public event EventHandler<ToolBarEventArgs> ToolBarAdded;
		public event EventHandler<ToolBarEventArgs> ToolBarRemoved;
		public event EventHandler<ToolBarEventArgs> ToolBarShown;
		public event EventHandler<ToolBarEventArgs> ToolBarHidden;
		public event EventHandler Updated;

		public IToolBar this[int index]
		{
			get { return _toolBars[index]; }
		}

		/// <summary>
		/// Linear search by id. Null or empty ids are rejected; an unknown id returns null.
		/// </summary>
		public IToolBar this[string toolBarId]
		{
			get
			{
				global::Garletor.MultiTerm.Desktop.Platform.Validation.NotNullOrEmpty(toolBarId, "toolBarId");
				foreach (IToolBar toolBar in _toolBars)
				{
					if (toolBar.Id == toolBarId)
					{
						return toolBar;
					}
				}

				return null;
			}
		}

		public IStudioWindow Window
		{
			get { return _window; }
		}

		public int Count
		{
			get { return _toolBars.Count; }
		}

		public IToolBar AddToolBar(string id, string name, string description)
		{
			return AddToolBar(id, name, description, new ToolBarDefaults(true));
		}

		public IToolBar AddToolBar(string id, string name, string description, bool defaultVisibility)
		{
			return AddToolBar(id, name, description, new ToolBarDefaults(defaultVisibility));
		}

		public IToolBar AddToolBar(string id, string name, string description, ToolBarDefaults defaults)
		{
			UltraToolbar ultraToolBar = CreateNewToolBar(id);

			IToolBar toolBar = new IgToolBar(_window, id, _nativeManager, ultraToolBar, defaults)
			{
				Name = name,
				Description = description
			};

			_toolBars.Add(toolBar);
			OnToolBarAdded(toolBar);
			return toolBar;
		}

		public void Remove(IToolBar toolBar)
		{
			_toolBars.Remove(toolBar);
			// The toolbar is looked up in the native manager by id, so the wrapper id and the
			// native key must match.
			if (_nativeManager.Toolbars.Exists(toolBar.Id))
			{
				_nativeManager.Toolbars.Remove(_nativeManager.Toolbars[toolBar.Id]);
			}
			OnToolBarRemoved(toolBar);
		}

		public void Remove(string toolBarId)
		{
			IToolBar toolBar = this[toolBarId];
			if (toolBar != null)
			{
				Remove(toolBar);
			}
		}
		
		public ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string toolBarId, string name, string description, bool defaultVisibility)
		{
			return AddSubToolBar(subToolBarManager, toolBarId, name, description, new ToolBarDefaults(defaultVisibility));
		}

		public ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string toolBarId, string name, string description, ToolBarDefaults defaults)
		{
			IToolBar toolBar = AddToolBar(toolBarId, name, description, defaults);
			return new SubToolBar(this, toolBar) { VisibleInParent = subToolBarManager.VisibleInParent };
		}

		private UltraToolbar CreateNewToolBar(string toolBarId)
		{
			return new UltraToolbar(toolBarId);
		}

		public void RemoveSubToolBar(ISubToolBar subToolBar)
		{
			Remove(subToolBar.ParentCommandBar);
		}
		
		/// <summary>
		/// Showing toolbars are updated in reverse docked order and then hidden ones in forward
		/// order; layout is suspended meanwhile. Updated is raised even if an update throws.
		/// </summary>
		public void Update(bool force)
		{
			try
			{
				_nativeManager.DockWithinContainer?.SuspendLayout();

				var visibleToolBars = new List<IToolBar>();
				visibleToolBars.AddRange(_toolBars.FindAll(toolbar => toolbar.IsShowing));
				visibleToolBars.Sort(new ToolBarComparer(true));
				var hiddenToolBars = new List<IToolBar>();
				hiddenToolBars.AddRange(_toolBars.FindAll(toolbar => !toolbar.IsShowing));
				hiddenToolBars.Sort(new ToolBarComparer(false));
				
				foreach (IToolBar visibleToolBar in visibleToolBars)
				{
					visibleToolBar.UpdateCommandBar(force);
				}

				foreach (IToolBar hiddenToolBar in hiddenToolBars)
				{
					hiddenToolBar.UpdateCommandBar(force);
				}
			}
			finally
			{
				_nativeManager.DockWithinContainer?.ResumeLayout();
				Updated?.Invoke(this, EventArgs.Empty);
			}
		}
		
		public void SaveState()
		{
			foreach (IToolBar toolBar in _toolBars)
			{
				toolBar.SaveState();
			}
		}

		public IEnumerator<IToolBar> GetEnumerator()
		{
			return _toolBars.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _toolBars.GetEnumerator();
		}

		/// <summary>
		/// Orders by docked row, then column. Passing true reverses the result, e.g. row 2 sorts
		/// before row 1.
		/// </summary>
		class ToolBarComparer: Comparer<IToolBar>
		{
			private readonly int _reverse = 1;

			public ToolBarComparer(bool reverse)
			{
				_reverse = reverse ? -1 : 1;
			}

			public override int Compare(IToolBar x, IToolBar y)
			{
				if (x.DockedRow < y.DockedRow)
				{
					return -1 * _reverse;
				}
				else if (x.DockedRow > y.DockedRow)
				{
					return _reverse;
				} 
				else if (x.DockedColumn < y.DockedColumn)
				{
					return -1 * _reverse;
				} 
				else if (x.DockedColumn > y.DockedColumn)
				{
					return _reverse;
				}
				return 0;
			}
		}
	   
		protected virtual void OnToolBarAdded(IToolBar toolBar)
		{
			ToolBarAdded?.Invoke(this, new ToolBarEventArgs(toolBar));
		}

		protected virtual void OnToolBarRemoved(IToolBar toolBar)
		{
			ToolBarRemoved?.Invoke(this, new ToolBarEventArgs(toolBar));
		}

		protected virtual void OnToolBarShown(IToolBar toolBar)
		{
			ToolBarShown?.Invoke(this, new ToolBarEventArgs(toolBar));
		}

		protected virtual void OnToolBarHidden(IToolBar toolBar)
		{
			ToolBarHidden?.Invoke(this, new ToolBarEventArgs(toolBar));
		}
	}
}
