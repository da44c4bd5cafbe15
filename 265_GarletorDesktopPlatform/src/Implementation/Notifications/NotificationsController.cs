/*
 * A view part that mirrors the notifications service in a WPF list hosted inside a Windows Forms
 * control. Its constructor subscribes to the changed and show events, and both handlers are run on
 * the active window's thread. Each change rebuilds the whole list from the service instead of
 * applying the event's contents. The control is created on the first GetControl call; changes
 * published before then are skipped, and that first build reads the current groups. Clicks from
 * any button inside a group view bubble up to one handler, which maps the button's name to a
 * command.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.View;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Button = System.Windows.Controls.Button;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
	/// <summary>
	/// The notifications view part: lists the notification groups of the notifications service,
	/// shows itself when a ShowNotificationsViewEvent asks for it, and runs a notification's
	/// actions when their buttons are clicked.
	/// </summary>
	public class NotificationsController : AbstractViewPart
	{
		private readonly IStudio _studio;
		private readonly IDisposable _changedSubscription;
		private readonly IDisposable _showSubscription;
		private NotificationsControl _control;

		public NotificationsController(IStudio studio, IEventAggregator eventAggregator)
		{
			_studio = studio;
			// The event's payload is ignored; UpdateNotifications reads the full group list from
			// the service.
			_changedSubscription = eventAggregator.GetEvent<NotificationsChangedEvent>().Subscribe(e => OnUIThread(UpdateNotifications));
			_showSubscription = eventAggregator.GetEvent<ShowNotificationsViewEvent>().Subscribe(e => OnUIThread(() => Show(e)));
		}

		public override IInternalUIControl GetControl()
		{
			if (_control == null)
			{
				_control = new NotificationsControl();
				// Fills the new control at once, since updates that came earlier returned early
				// while _control was null.
				UpdateNotifications();
			}
			return _control;
		}

		public override void Dispose()
		{
			// Ends both subscriptions so no later event reaches this part.
			_changedSubscription.Dispose();
			_showSubscription.Dispose();
			_control?.Dispose();
			base.Dispose();
		}

		private void UpdateNotifications()
		{
			// Resolved on each update. If no service is registered or the control does not exist
			// yet, the update does nothing.
			var service = StudioPluginManager.Resolve<INotificationsService>();
			if (_control == null || service == null)
			{
				return;
			}

			_control.Show(service.GroupNotifications.ToList());
		}

		private void Show(ShowNotificationsViewEvent e)
		{
			// A part that is not yet in a view has no site to be shown through.
			if (e.Show && IsInitialized)
			{
				ViewPartSite.View.ShowViewPart(ViewPartSite.ViewPartReference);
			}
		}

		private bool IsInitialized => Metadata != null && SiteAvailable;

		private bool SiteAvailable
		{
			get
			{
				try
				{
					// Reading ViewPartSite may throw InvalidOperationException before the part has
					// a site; that case counts as no site.
					return ViewPartSite != null;
				}
				catch (InvalidOperationException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The events come from any thread; the list is changed on the window's thread.
		/// </summary>
		private void OnUIThread(Action action)
		{
			// With no studio or no active window, the action runs on the calling thread.
			// BeginInvoke queues the action without waiting for it.
			var window = _studio?.ActiveWindow;
			if (window != null && window.InvokeRequired)
			{
				window.BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// Hosts one GroupNotificationView a group.
		/// </summary>
		private class NotificationsControl : System.Windows.Forms.UserControl, IInternalUIControl
		{
			private readonly StackPanel _groups = new StackPanel();

			public NotificationsControl()
			{
				var scrollViewer = new ScrollViewer { Content = _groups, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
				Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = scrollViewer });
			}

			public void Show(System.Collections.Generic.IList<IGroupNotification> groups)
			{
				// Every call drops the old group views and builds a new one for each group.
				_groups.Children.Clear();
				foreach (var group in groups)
				{
					var view = new GroupNotificationView { DataContext = group };
					view.MainGroupTitle.Text = group.Title;
					view.MainGroupCloseButton.Visibility = group.IsActionVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
					view.MainGroupCloseButton.ToolTip = group.Action?.CommandData?.CommandToolTip;
					// The list binds to the group's own ObservableCollection, so adds and removals
					// in that same collection can show without a rebuild.
					view.NotificationsListBox.ItemsSource = group.Notifications;
					// One handler per group view catches Click from every button inside it,
					// including the buttons in the list items.
					view.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new System.Windows.RoutedEventHandler(OnButtonClick));
					_groups.Children.Add(view);
				}
			}

			private static void OnButtonClick(object sender, System.Windows.RoutedEventArgs e)
			{
				// OriginalSource is the element that raised Click; any source that is not a Button
				// is ignored.
				if (!(e.OriginalSource is Button button))
				{
					return;
				}

				INotificationCommand command = null;
				// The button's DataContext tells what it belongs to: a notification inside a list
				// item, or the group on the header. For example, a click on "LinkActionButton" in
				// an item runs that notification's LinkAction.
				if (button.DataContext is INotification notification)
				{
					switch (button.Name)
					{
						case "CloseNotificationButton":
							command = notification.ClearNotificationAction;
							break;
						case "LinkActionButton":
							command = notification.LinkAction;
							break;
						case "ButtonActionButton":
							command = notification.Action;
							break;
					}
				}
				else if (button.DataContext is IGroupNotification group && button.Name == "MainGroupCloseButton")
				{
					command = group.Action;
				}

				// A null command, or one whose CanExecute returns false, is skipped. No parameter
				// is passed.
				if (command != null && command.CanExecute(null))
				{
					command.Execute(null);
				}
			}
		}
	}
}
