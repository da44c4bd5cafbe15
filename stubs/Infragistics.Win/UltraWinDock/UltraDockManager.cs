// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.UltraDockManager: the component that docks
// panes holding controls at the edges of a host control. It keeps the dock areas, groups and panes, puts
// each docked pane's control on the host control at its area's edge (an unpinned pane's shows once it has
// slid out, as the real manager keeps it in its flyout), raises the pane events, and saves
// and loads the layout as XML (each pane written with its Key).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	public class DockAreasCollection : KeyedSubObjectsCollectionBase
	{
		private readonly UltraDockManager _manager;

		internal DockAreasCollection(UltraDockManager manager)
		{
			_manager = manager;
		}

		public DockAreaPane this[int index] => (DockAreaPane)GetItem(index);

		public int Add(DockAreaPane dockArea)
		{
			dockArea.ManagerInternal = _manager;
			var index = InternalAdd(dockArea);
			foreach (var pane in UltraDockManager.ControlPanesOf(dockArea))
				_manager.OnPaneAdded(pane);
			return index;
		}

		public void Remove(DockAreaPane dockArea)
		{
			if (!Contains(dockArea))
				return;
			foreach (var pane in UltraDockManager.ControlPanesOf(dockArea))
				_manager.OnPaneRemoved(pane);
			InternalRemove(dockArea);
			dockArea.ManagerInternal = null;
		}

		public void Clear()
		{
			foreach (var dockArea in List.Cast<DockAreaPane>().ToArray())
				Remove(dockArea);
		}
	}

	/// <summary>Every control pane in the manager's dock areas.</summary>
	public class ControlPanesCollection : IEnumerable
	{
		private readonly UltraDockManager _manager;

		internal ControlPanesCollection(UltraDockManager manager)
		{
			_manager = manager;
		}

		private IEnumerable<DockableControlPane> Panes => _manager.DockAreas.Cast<DockAreaPane>().SelectMany(UltraDockManager.ControlPanesOf);

		public int Count => Panes.Count();

		public DockableControlPane this[int index] => Panes.ElementAt(index);

		public DockableControlPane this[string key] => Panes.FirstOrDefault(pane => pane.Key == key);

		public bool Exists(string key) => this[key] != null;

		/// <summary>Takes the pane out of its group and the manager.</summary>
		public void Remove(DockableControlPane pane) => pane?.Parent?.Panes.Remove(pane);

		public void Clear()
		{
			foreach (var pane in Panes.ToArray())
				Remove(pane);
		}

		public IEnumerator GetEnumerator() => Panes.ToList().GetEnumerator();
	}

	public class UltraDockManager : UltraComponentBase
	{
		private Control _hostControl;
		private int _updateCount;

		public UltraDockManager()
		{
			DockAreas = new DockAreasCollection(this);
			ControlPanes = new ControlPanesCollection(this);
		}

		public UltraDockManager(System.ComponentModel.IContainer container) : this()
		{
			container?.Add(this);
		}

		public DockAreasCollection DockAreas { get; }

		public ControlPanesCollection ControlPanes { get; }

		public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();

		public bool AnimationEnabled { get; set; } = true;

		public DockAreaLayoutStyle LayoutStyle { get; set; }

		public DragWindowStyle DragWindowStyle { get; set; }

		public UIElementBorderStyle BorderStyleSplitterBars { get; set; }

		public bool CompressUnpinnedTabs { get; set; } = true;

		public int SplitterBarWidth { get; set; } = 4;

		public bool UseAppStyling { get; set; } = true;

		public DefaultableBoolean UseOsThemes { get; set; }

		public DockableControlPane ActivePane { get; private set; }

		public bool IsUpdating => _updateCount > 0;

		/// <summary>The control the dock areas are placed on.</summary>
		public Control HostControl
		{
			get { return _hostControl; }
			set
			{
				foreach (DockableControlPane pane in ControlPanes)
					UnhostPaneControl(pane);
				_hostControl = value;
				foreach (DockableControlPane pane in ControlPanes)
					HostPaneControl(pane);
			}
		}

		/// <summary>
		/// This stub never raises MouseEnterElement or MouseLeaveElement, because it builds no UI
		/// elements under the mouse. The real manager raises them as the mouse enters and leaves
		/// its elements.
		/// </summary>
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;
		public event ControlPaneEventHandler PaneActivate;
		public event ControlPaneEventHandler PaneDeactivate;
		public event PaneDisplayedEventHandler PaneDisplayed;
		public event PaneHiddenEventHandler PaneHidden;

		/// <summary>
		/// This stub only counts BeginUpdate and EndUpdate calls for IsUpdating, and nothing waits
		/// on the count. The real manager stops painting until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate() => _updateCount++;

		public void EndUpdate()
		{
			if (_updateCount > 0)
				_updateCount--;
		}

		public void SuspendLayout() => _hostControl?.SuspendLayout();

		public void ResumeLayout() => _hostControl?.ResumeLayout();

		public DockablePaneBase PaneFromKey(string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;
			foreach (DockAreaPane area in DockAreas)
			{
				var found = Find(area, key);
				if (found != null)
					return found;
			}
			return null;
		}

		private static DockablePaneBase Find(DockablePaneBase pane, string key)
		{
			if (pane.Key == key)
				return pane;
			if (pane is DockableGroupPane group)
			{
				foreach (DockablePaneBase child in group.Panes)
				{
					var found = Find(child, key);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		internal static IEnumerable<DockableControlPane> ControlPanesOf(DockablePaneBase pane)
		{
			if (pane is DockableControlPane controlPane)
				return new[] { controlPane };
			if (pane is DockableGroupPane group)
				return group.Panes.All.SelectMany(ControlPanesOf);
			return Enumerable.Empty<DockableControlPane>();
		}

		/// <summary>Docks every unpinned pane back in place.</summary>
		public void UnpinAll()
		{
			// This stub only clears Pinned on each control pane. No control is hidden, moved or
			// shown, and no event is raised. The real manager moves the panes into its unpinned
			// tab areas so that they slide out only on demand. Here a control already shown stays
			// shown until a later Closed, tab or flyout change recomputes IsControlShown.
			foreach (DockableControlPane pane in ControlPanes)
				pane.Pinned = false;
		}

		internal void ActivatePane(DockableControlPane pane)
		{
			if (ActivePane == pane)
				return;
			var previous = ActivePane;
			ActivePane = pane;
			if (previous != null)
				PaneDeactivate?.Invoke(this, new ControlPaneEventArgs(previous));
			pane.Control?.Focus();
			PaneActivate?.Invoke(this, new ControlPaneEventArgs(pane));
		}

		internal void OnPaneVisibilityChanged(DockablePaneBase pane, bool wasInView)
		{
			foreach (var controlPane in ControlPanesOf(pane))
			{
				var inView = controlPane.IsInView;
				if (controlPane.Control != null)
					controlPane.Control.Visible = controlPane.IsControlShown;
				if (controlPane == pane || ControlPanesOf(pane).Count() == 1)
				{
					if (inView && !wasInView)
						PaneDisplayed?.Invoke(this, new PaneDisplayedEventArgs(controlPane));
					else if (!inView && wasInView)
					{
						if (ActivePane == controlPane)
							ActivePane = null;
						PaneHidden?.Invoke(this, new PaneHiddenEventArgs(controlPane));
					}
				}
			}
		}

		internal void OnPaneAdded(DockablePaneBase pane)
		{
			foreach (var controlPane in ControlPanesOf(pane))
				HostPaneControl(controlPane);
		}

		internal void OnPaneRemoved(DockablePaneBase pane)
		{
			foreach (var controlPane in ControlPanesOf(pane))
			{
				UnhostPaneControl(controlPane);
				if (ActivePane == controlPane)
					ActivePane = null;
			}
		}

		/// <summary>Puts a pane's control on the host control at its dock area's edge.</summary>
		internal void HostPaneControl(DockableControlPane pane)
		{
			var control = pane.Control;
			var area = pane.DockAreaPane;
			if (_hostControl == null || control == null || area == null || area.ManagerInternal != this)
				return;
			switch (area.DockedLocation)
			{
				case DockedLocation.DockedLeft: control.Dock = DockStyle.Left; break;
				case DockedLocation.DockedRight: control.Dock = DockStyle.Right; break;
				case DockedLocation.DockedTop: control.Dock = DockStyle.Top; break;
				case DockedLocation.DockedBottom: control.Dock = DockStyle.Bottom; break;
				default: control.Dock = DockStyle.Fill; break;
			}
			if (!area.Size.IsEmpty && control.Dock != DockStyle.Fill)
				control.Size = area.Size;
			control.Visible = pane.IsControlShown;
			if (!_hostControl.Controls.Contains(control))
				_hostControl.Controls.Add(control);
		}

		internal void UnhostPaneControl(DockableControlPane pane)
		{
			if (_hostControl != null && pane.Control != null && _hostControl.Controls.Contains(pane.Control))
				_hostControl.Controls.Remove(pane.Control);
		}

		#region Layout as XML

		/// <summary>
		/// This stub writes its own small XML schema (DockArea, Group and Pane elements with Key,
		/// Text, Closed, Pinned, Width and Height). The real manager saves a far fuller serialized
		/// layout, so a file saved by one is not a layout the other can load.
		/// </summary>
		public void SaveAsXML(Stream stream)
		{
			var root = new XElement("DockManager", DockAreas.Cast<DockAreaPane>().Select(Save));
			root.Save(stream);
		}

		private static XElement Save(DockablePaneBase pane)
		{
			var element = new XElement(pane is DockAreaPane ? "DockArea" : pane is DockableGroupPane ? "Group" : "Pane",
				new XElement("Key", pane.Key ?? string.Empty),
				new XElement("Text", pane.Text ?? string.Empty),
				new XElement("Closed", pane.Closed),
				new XElement("Pinned", pane.Pinned),
				new XElement("Width", pane.Size.Width),
				new XElement("Height", pane.Size.Height));
			if (pane is DockAreaPane area)
				element.Add(new XElement("DockedLocation", area.DockedLocation));
			if (pane is DockableGroupPane group)
			{
				element.Add(new XElement("ChildPaneStyle", group.ChildPaneStyle));
				element.Add(new XElement("SelectedTab", group.SelectedTab?.Key ?? string.Empty));
				element.Add(group.Panes.All.Select(Save));
			}
			return element;
		}

		/// <summary>
		/// Places the manager's control panes as the saved layout gives them, matching them by key. Panes
		/// the layout does not name stay where they are; saved panes the manager does not have are left out.
		/// </summary>
		public void LoadFromXML(Stream stream)
		{
			var root = XElement.Load(stream);
			var panes = ControlPanes.Cast<DockableControlPane>().Where(pane => pane.Key != null).GroupBy(pane => pane.Key).ToDictionary(g => g.Key, g => g.First());
			var areas = new List<DockAreaPane>();
			foreach (var areaElement in root.Elements("DockArea"))
			{
				var location = (DockedLocation)Enum.Parse(typeof(DockedLocation), (string)areaElement.Element("DockedLocation"));
				var area = new DockAreaPane(location, NullIfEmpty((string)areaElement.Element("Key")));
				Load(area, areaElement, panes);
				if (area.Panes.Count > 0)
					areas.Add(area);
			}
			foreach (var oldArea in DockAreas.Cast<DockAreaPane>().ToArray())
			{
				if (ControlPanesOf(oldArea).All(pane => areas.Any(area => ControlPanesOf(area).Contains(pane))))
					DockAreas.Remove(oldArea);
			}
			foreach (var area in areas)
				DockAreas.Add(area);
		}

		private static void Load(DockableGroupPane group, XElement element, Dictionary<string, DockableControlPane> panes)
		{
			ApplyCommon(group, element);
			group.ChildPaneStyle = (ChildPaneStyle)Enum.Parse(typeof(ChildPaneStyle), (string)element.Element("ChildPaneStyle"));
			foreach (var child in element.Elements())
			{
				if (child.Name == "Pane")
				{
					if (panes.TryGetValue((string)child.Element("Key"), out var pane))
					{
						pane.Parent?.Panes.Remove(pane);
						ApplyCommon(pane, child);
						group.Panes.Add(pane);
					}
				}
				else if (child.Name == "Group")
				{
					var childGroup = new DockableGroupPane(NullIfEmpty((string)child.Element("Key")));
					Load(childGroup, child, panes);
					if (childGroup.Panes.Count > 0)
						group.Panes.Add(childGroup);
				}
			}
			var selected = (string)element.Element("SelectedTab");
			if (!string.IsNullOrEmpty(selected) && group.Panes.Exists(selected))
				group.SelectedTab = group.Panes[selected];
		}

		private static void ApplyCommon(DockablePaneBase pane, XElement element)
		{
			pane.Closed = (bool)element.Element("Closed");
			pane.Pinned = (bool)element.Element("Pinned");
			pane.Size = new System.Drawing.Size((int)element.Element("Width"), (int)element.Element("Height"));
			var text = (string)element.Element("Text");
			if (!string.IsNullOrEmpty(text))
				pane.Text = text;
		}

		private static string NullIfEmpty(string value) => string.IsNullOrEmpty(value) ? null : value;

		#endregion
	}
}
