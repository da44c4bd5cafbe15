// Stand-in for Infragistics' Infragistics.Windows.DockManager.XamDockManager: lays its split panes out side by
// side, lists its content panes, and saves and loads the arrangement of panes in groups as XML. Loading a
// layout reuses the panes and groups it names (by name or serialization id) and makes the panes it names that
// do not exist, raising InitializePaneContent for each so their content can be given.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
	public class XamDockManager : ContentControl
	{
		/// <summary>
		/// In this stub every split pane is put side by side in this one-row grid, whatever
		/// location it is docked at; XamDockManager docks each split pane at the edge its
		/// InitialLocation names.
		/// </summary>
		private readonly UniformGrid _host = new UniformGrid { Rows = 1 };
		private readonly List<ContentPane> _activationOrder = new List<ContentPane>();

		public XamDockManager()
		{
			Content = _host;
			Panes.CollectionChanged += Panes_CollectionChanged;
		}

		/// <summary>The split panes docked in the manager.</summary>
		public ObservableCollection<SplitPane> Panes { get; } = new ObservableCollection<SplitPane>();

		public ContentPane ActivePane { get; private set; }

		public event EventHandler<InitializePaneContentEventArgs> InitializePaneContent;

		/// <summary>
		/// This stub declares PaneDragOver but never raises it, because it has no pane dragging;
		/// XamDockManager raises it as a dragged pane moves over places it could be dropped.
		/// </summary>
		public event EventHandler<PaneDragOverEventArgs> PaneDragOver;

		public event RoutedPropertyChangedEventHandler<ContentPane> ActivePaneChanged;

		private void Panes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (SplitPane pane in e.OldItems)
				{
					_host.Children.Remove(pane);
					RemoveLogicalChild(pane);
				}
			}
			if (e.NewItems != null)
			{
				foreach (SplitPane pane in e.NewItems)
				{
					AddLogicalChild(pane);
					_host.Children.Add(pane);
				}
			}
		}

		/// <summary>The content panes, the most recently activated first.</summary>
		public IEnumerable<ContentPane> GetPanes(PaneNavigationOrder order)
		{
			var panes = Panes.SelectMany(ContentPanesOf).ToList();
			if (order != PaneNavigationOrder.ActivationOrder)
				return panes;
			return _activationOrder.Where(panes.Contains).Concat(panes.Where(pane => !_activationOrder.Contains(pane))).ToList();
		}

		private static IEnumerable<ContentPane> ContentPanesOf(object element)
		{
			switch (element)
			{
				case ContentPane pane:
					return new[] { pane };
				case TabGroupPane group:
					return group.Items.Cast<object>().SelectMany(ContentPanesOf);
				case Panel panel:
					return panel.Children.Cast<object>().SelectMany(ContentPanesOf);
				default:
					return Enumerable.Empty<ContentPane>();
			}
		}

		internal void OnPaneActivated(ContentPane pane)
		{
			_activationOrder.Remove(pane);
			_activationOrder.Insert(0, pane);
			var previous = ActivePane;
			ActivePane = pane;
			if (previous != pane)
				ActivePaneChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<ContentPane>(previous, pane));
		}

		internal void OnPaneClosed(ContentPane pane)
		{
			_activationOrder.Remove(pane);
			if (ActivePane == pane)
			{
				ActivePane = null;
				ActivePaneChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<ContentPane>(pane, null));
			}
		}

		internal static void RemoveFromParent(FrameworkElement element)
		{
			switch (LogicalTreeHelper.GetParent(element))
			{
				case ItemsControl items:
					items.Items.Remove(element);
					break;
				case Panel panel:
					panel.Children.Remove(element);
					break;
			}
		}

		#region Layout

		/// <summary>The arrangement of the panes: each split pane with its groups and panes, by name and serialization id.</summary>
		public string SaveLayout()
		{
			// The layout this stub writes keeps only names, serialization ids, visibility and the
			// selected tab. It has no pane sizes or floating windows, which XamDockManager's saved
			// layouts do keep.
			var root = new XElement("xamDockManager", Panes.Select(Save));
			return root.ToString();
		}

		private static XElement Save(object element)
		{
			switch (element)
			{
				case ContentPane pane:
					return new XElement("contentPane", new XAttribute("name", pane.Name ?? string.Empty),
						new XAttribute("serializationId", pane.SerializationId ?? string.Empty),
						new XAttribute("visible", pane.Visibility == Visibility.Visible));
				case TabGroupPane group:
					return new XElement("tabGroup", new XAttribute("name", group.Name ?? string.Empty),
						new XAttribute("selectedIndex", group.SelectedIndex), group.Items.Cast<object>().Select(Save));
				case SplitPane split:
					return new XElement("splitPane", new XAttribute("name", split.Name ?? string.Empty), split.Children.Cast<object>().Select(Save));
				default:
					return null;
			}
		}

		public void LoadLayout(string layout)
		{
			var root = XElement.Parse(layout);
			var panes = GetPanes(PaneNavigationOrder.VisibleOrder).ToList();
			var groups = Panes.SelectMany(GroupsOf).ToList();
			foreach (var splitElement in root.Elements("splitPane"))
			{
				var split = Panes.FirstOrDefault(p => p.Name == (string)splitElement.Attribute("name") && !string.IsNullOrEmpty(p.Name));
				if (split == null)
				{
					split = new SplitPane();
					if (!string.IsNullOrEmpty((string)splitElement.Attribute("name")))
						split.Name = (string)splitElement.Attribute("name");
					Panes.Add(split);
				}
				Load(split, splitElement, panes, groups);
			}
		}

		private static IEnumerable<FrameworkElement> GroupsOf(FrameworkElement element)
		{
			var children = element is TabGroupPane group ? group.Items.Cast<object>() : element is Panel panel ? panel.Children.Cast<object>() : Enumerable.Empty<object>();
			return new[] { element }.Concat(children.OfType<FrameworkElement>().Where(child => !(child is ContentPane)).SelectMany(GroupsOf));
		}

		private void Load(FrameworkElement container, XElement element, List<ContentPane> panes, List<FrameworkElement> groups)
		{
			var children = new List<FrameworkElement>();
			foreach (var childElement in element.Elements())
			{
				var name = (string)childElement.Attribute("name");
				FrameworkElement child;
				if (childElement.Name == "contentPane")
				{
					var id = (string)childElement.Attribute("serializationId");
					var pane = panes.FirstOrDefault(p => !string.IsNullOrEmpty(id) && p.SerializationId == id)
						?? panes.FirstOrDefault(p => !string.IsNullOrEmpty(name) && p.Name == name);
					if (pane == null)
					{
						pane = new ContentPane { SerializationId = id };
						if (!string.IsNullOrEmpty(name))
							pane.Name = name;
						InitializePaneContent?.Invoke(this, new InitializePaneContentEventArgs(pane));
					}
					pane.Visibility = (bool?)childElement.Attribute("visible") == false ? Visibility.Collapsed : Visibility.Visible;
					child = pane;
				}
				else
				{
					var group = groups.FirstOrDefault(g => !string.IsNullOrEmpty(name) && g.Name == name)
						?? (childElement.Name == "tabGroup" ? new TabGroupPane() : new SplitPane());
					if (string.IsNullOrEmpty(group.Name) && !string.IsNullOrEmpty(name))
						group.Name = name;
					Load(group, childElement, panes, groups);
					if (group is TabGroupPane tabs)
						tabs.SelectedIndex = Math.Min((int?)childElement.Attribute("selectedIndex") ?? 0, tabs.Items.Count - 1);
					child = group;
				}
				RemoveFromParent(child);
				children.Add(child);
			}
			// The container ends with exactly the children the layout names, in its order.
			if (container is TabGroupPane tabGroup)
			{
				foreach (var old in tabGroup.Items.Cast<object>().ToList())
					tabGroup.Items.Remove(old);
				foreach (var child in children)
					tabGroup.Items.Add(child);
			}
			else if (container is Panel panel)
			{
				panel.Children.Clear();
				foreach (var child in children)
					panel.Children.Add(child);
			}
		}

		#endregion
	}
}
