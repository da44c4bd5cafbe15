// Stand-in for Infragistics' Infragistics.Win.UltraWinDock panes: control panes holding a control, group
// panes holding panes (split or tabbed), and dock areas at an edge of the host control. Showing, closing,
// selecting and activating a pane raise the manager's events as the real manager does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	public class PaneSettings
	{
		private AppearanceBase _tabAppearance, _activeTabAppearance, _captionAppearance;

		public AppearanceBase TabAppearance { get => _tabAppearance ?? (_tabAppearance = new Appearance()); set => _tabAppearance = value; }

		public bool HasTabAppearance => _tabAppearance != null;

		public AppearanceBase ActiveTabAppearance { get => _activeTabAppearance ?? (_activeTabAppearance = new Appearance()); set => _activeTabAppearance = value; }

		public AppearanceBase CaptionAppearance { get => _captionAppearance ?? (_captionAppearance = new Appearance()); set => _captionAppearance = value; }

		public int PaddingTop { get; set; }
	}

	public abstract class DockablePaneBase : KeyedSubObjectBase
	{
		private PaneSettings _settings;
		private bool _closed;

		protected DockablePaneBase(string key) : base(key)
		{
		}

		public string Text { get; set; }

		public string ToolTipCaption { get; set; }

		public string ToolTipTab { get; set; }

		public Size Size { get; set; }

		public Size MinimumSize { get; set; }

		public bool Pinned { get; set; } = true;

		public PaneSettings Settings => _settings ?? (_settings = new PaneSettings());

		public bool HasSettings => _settings != null;

		/// <summary>The group holding the pane; null for a dock area or a pane not placed yet.</summary>
		public DockableGroupPane Parent { get; internal set; }

		/// <summary>The dock area the pane is in.</summary>
		public DockAreaPane DockAreaPane
		{
			get
			{
				DockablePaneBase pane = this;
				while (pane.Parent != null)
					pane = pane.Parent;
				return pane as DockAreaPane;
			}
		}

		public int Index => Parent == null ? -1 : Parent.Panes.IndexOf(this);

		public UltraDockManager Manager => DockAreaPane?.ManagerInternal;

		public DockedState DockedState => DockAreaPane != null && DockAreaPane.DockedLocation == DockedLocation.Floating ? DockedState.Floating
			: !Pinned ? DockedState.AutoHidden : DockedState.Docked;

		/// <summary>Whether the pane is hidden; closing a pane that was in view raises PaneHidden, opening one PaneDisplayed.</summary>
		public bool Closed
		{
			get { return _closed; }
			set
			{
				if (_closed == value)
					return;
				var wasInView = IsInView;
				_closed = value;
				Manager?.OnPaneVisibilityChanged(this, wasInView);
			}
		}

		/// <summary>The selected tab of a tab group, or a pane not in a tab group.</summary>
		public bool IsSelectedTab
		{
			get { return Parent == null || Parent.ChildPaneStyle != ChildPaneStyle.TabGroup || Parent.SelectedTab == this; }
			set
			{
				if (!value || Parent == null || Parent.SelectedTab == this)
					return;
				var previous = Parent.SelectedTab;
				var wasInView = IsInView;
				Parent.SelectedTab = this;
				if (previous != null)
					Manager?.OnPaneVisibilityChanged(previous, true);
				Manager?.OnPaneVisibilityChanged(this, wasInView);
			}
		}

		/// <summary>Open, selected in its tab group, and in an open group.</summary>
		public virtual bool IsInView => !Closed && IsSelectedTab && (Parent == null || Parent.IsInView);

		public void Show() => Closed = false;

		public void Close() => Closed = true;

		/// <summary>Whether an unpinned pane has slid out: its control shows only then.</summary>
		internal bool FlownOut { get; private set; }

		/// <summary>Slides an unpinned pane out; it is then in view.</summary>
		public void Flyout(bool activate, bool animate)
		{
			var wasInView = IsInView;
			FlownOut = true;
			Show();
			// A pane in view already raises no event: only its control shows now.
			if (wasInView)
				Manager?.OnPaneVisibilityChanged(this, true);
			if (activate && this is DockableControlPane controlPane)
				controlPane.Activate();
		}
	}

	public class DockableControlPane : DockablePaneBase
	{
		private Control _control;

		public DockableControlPane() : base(null)
		{
		}

		public DockableControlPane(string key) : base(key)
		{
		}

		public DockableControlPane(string key, string text, Control control) : base(key)
		{
			Text = text;
			Control = control;
		}

		public Control Control
		{
			get { return _control; }
			set
			{
				if (_control == value)
					return;
				var manager = Manager;
				manager?.UnhostPaneControl(this);
				_control = value;
				manager?.HostPaneControl(this);
			}
		}

		public bool IsActive => Manager != null && Manager.ActivePane == this;

		/// <summary>Whether the pane's control shows: the pane is in view and, unpinned, slid out.</summary>
		internal bool IsControlShown => IsInView && (Pinned || FlownOut);

		/// <summary>Shows the pane and makes it the manager's active pane.</summary>
		public void Activate()
		{
			Show();
			IsSelectedTab = true;
			Manager?.ActivatePane(this);
		}
	}

	public class DockableGroupPane : DockablePaneBase
	{
		public DockableGroupPane() : this(null)
		{
		}

		public DockableGroupPane(string key) : base(key)
		{
			Panes = new DockablePanesCollection(this);
		}

		public DockablePanesCollection Panes { get; }

		public ChildPaneStyle ChildPaneStyle { get; set; }

		internal DockablePaneBase SelectedTab { get; set; }
	}

	public class DockAreaPane : DockableGroupPane
	{
		public DockAreaPane(DockedLocation dockedLocation) : this(dockedLocation, null)
		{
		}

		public DockAreaPane(DockedLocation dockedLocation, string key) : base(key)
		{
			DockedLocation = dockedLocation;
		}

		public DockedLocation DockedLocation { get; set; }

		internal UltraDockManager ManagerInternal { get; set; }
	}

	public class DockablePanesCollection : KeyedSubObjectsCollectionBase
	{
		private readonly DockableGroupPane _group;

		internal DockablePanesCollection(DockableGroupPane group)
		{
			_group = group;
		}

		public DockablePaneBase this[int index] => (DockablePaneBase)GetItem(index);

		public DockablePaneBase this[string key] => (DockablePaneBase)GetItem(key);

		public new DockablePaneBase[] All => List.Cast<DockablePaneBase>().ToArray();

		public int Add(DockablePaneBase pane)
		{
			Insert(pane, Count);
			return Count - 1;
		}

		public void Insert(DockablePaneBase pane, int index)
		{
			pane.Parent?.Panes.Remove(pane);
			pane.Parent = _group;
			InternalInsert(Math.Min(Math.Max(index, 0), Count), pane);
			if (_group.SelectedTab == null)
				_group.SelectedTab = pane;
			_group.Manager?.OnPaneAdded(pane);
		}

		public void Remove(DockablePaneBase pane)
		{
			if (!Contains(pane))
				return;
			var manager = _group.Manager;
			InternalRemove(pane);
			pane.Parent = null;
			if (_group.SelectedTab == pane)
				_group.SelectedTab = Count > 0 ? this[0] : null;
			manager?.OnPaneRemoved(pane);
		}

		public void Clear()
		{
			foreach (var pane in All)
				Remove(pane);
		}
	}
}
