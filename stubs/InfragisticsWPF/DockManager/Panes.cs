// Stand-in for the panes of Infragistics' Infragistics.Windows.DockManager: content panes (a header and
// content), tab groups of content panes, and split panes laying panes out side by side. Closing a pane raises
// the routed Closing event, which may cancel, then removes or hides it and raises Closed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
	public enum PaneCloseAction { HidePane, RemovePane }

	public enum PaneNavigationOrder { ActivationOrder, VisibleOrder }

	public static class ContentPaneCommands
	{
		public static readonly RoutedCommand Close = new RoutedCommand("Close", typeof(ContentPaneCommands));

		public static readonly RoutedCommand ActivatePane = new RoutedCommand("ActivatePane", typeof(ContentPaneCommands));
	}

	public class ContentPane : HeaderedContentControl
	{
		public static readonly RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent(
			nameof(Closing), RoutingStrategy.Bubble, typeof(EventHandler<PaneClosingEventArgs>), typeof(ContentPane));

		public static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent(
			nameof(Closed), RoutingStrategy.Bubble, typeof(EventHandler<PaneClosedEventArgs>), typeof(ContentPane));

		public static readonly RoutedEvent OptionsMenuOpeningEvent = EventManager.RegisterRoutedEvent(
			nameof(OptionsMenuOpening), RoutingStrategy.Bubble, typeof(EventHandler<PaneOptionsMenuOpeningEventArgs>), typeof(ContentPane));

		/// <summary>The id a saved layout knows the pane by.</summary>
		public string SerializationId { get; set; }

		public PaneCloseAction CloseAction { get; set; }

		public event EventHandler<PaneClosingEventArgs> Closing
		{
			add { AddHandler(ClosingEvent, value); }
			remove { RemoveHandler(ClosingEvent, value); }
		}

		public event EventHandler<PaneClosedEventArgs> Closed
		{
			add { AddHandler(ClosedEvent, value); }
			remove { RemoveHandler(ClosedEvent, value); }
		}

		public event EventHandler<PaneOptionsMenuOpeningEventArgs> OptionsMenuOpening
		{
			add { AddHandler(OptionsMenuOpeningEvent, value); }
			remove { RemoveHandler(OptionsMenuOpeningEvent, value); }
		}

		/// <summary>The dock manager the pane is in.</summary>
		public XamDockManager DockManager
		{
			get
			{
				for (DependencyObject parent = this; parent != null; parent = LogicalTreeHelper.GetParent(parent))
				{
					if (parent is XamDockManager manager)
						return manager;
				}
				return null;
			}
		}

		/// <summary>Shows the pane (selecting it in its tab group), focuses it and makes it the active pane.</summary>
		public bool Activate()
		{
			Visibility = Visibility.Visible;
			if (LogicalTreeHelper.GetParent(this) is TabGroupPane group)
				group.SelectedItem = this;
			Focus();
			DockManager?.OnPaneActivated(this);
			return true;
		}

		/// <summary>Runs a pane command; false when it is not one the pane runs or it was cancelled.</summary>
		public bool ExecuteCommand(RoutedCommand command)
		{
			if (command == ContentPaneCommands.Close)
				return Close();
			if (command == ContentPaneCommands.ActivatePane)
				return Activate();
			return false;
		}

		private bool Close()
		{
			var closing = new PaneClosingEventArgs(ClosingEvent, this);
			RaiseEvent(closing);
			if (closing.Cancel)
				return false;
			var manager = DockManager;
			if (CloseAction == PaneCloseAction.RemovePane)
				XamDockManager.RemoveFromParent(this);
			else
				Visibility = Visibility.Collapsed;
			manager?.OnPaneClosed(this);
			RaiseEvent(new PaneClosedEventArgs(ClosedEvent, this));
			return true;
		}
	}

	/// <summary>A group showing its content panes as tabs.</summary>
	public class TabGroupPane : TabControl
	{
		protected override bool IsItemItsOwnContainerOverride(object item) => item is TabItem;

		protected override DependencyObject GetContainerForItemOverride() => new TabItem();

		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			base.PrepareContainerForItemOverride(element, item);
			if (element is TabItem tab && item is ContentPane pane)
				tab.Header = pane.Header;
		}
	}

	/// <summary>A pane laying its panes out side by side.</summary>
	public class SplitPane : UniformGrid
	{
		public SplitPane()
		{
			Rows = 1;
		}

		public UIElementCollection Panes => Children;
	}
}
