// Stand-in for Xceed.Wpf.Toolkit.Wizard (WPF toolkit): shows one WizardPage at a time with Help, Back, Next,
// Finish and Cancel buttons, and raises an event for each.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xceed.Wpf.Toolkit.Core;

namespace Xceed.Wpf.Toolkit
{
	public class Wizard : ItemsControl
	{
		public static readonly DependencyProperty CurrentPageProperty =
			DependencyProperty.Register(nameof(CurrentPage), typeof(WizardPage), typeof(Wizard));

		public static readonly RoutedEvent NextEvent = EventManager.RegisterRoutedEvent(
			nameof(Next), RoutingStrategy.Bubble, typeof(CancelRoutedEventHandler), typeof(Wizard));

		public static readonly RoutedEvent PreviousEvent = EventManager.RegisterRoutedEvent(
			nameof(Previous), RoutingStrategy.Bubble, typeof(CancelRoutedEventHandler), typeof(Wizard));

		public static readonly RoutedEvent FinishEvent = EventManager.RegisterRoutedEvent(
			nameof(Finish), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

		public static readonly RoutedEvent CancelEvent = EventManager.RegisterRoutedEvent(
			nameof(Cancel), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

		public static readonly RoutedEvent HelpEvent = EventManager.RegisterRoutedEvent(
			nameof(Help), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

		public Wizard()
		{
			Template = BuildTemplate();
			Loaded += (s, e) =>
			{
				if (CurrentPage == null)
				{
					CurrentPage = Items.OfType<WizardPage>().FirstOrDefault();
				}
			};
		}

		public WizardPage CurrentPage
		{
			get => (WizardPage)GetValue(CurrentPageProperty);
			set => SetValue(CurrentPageProperty, value);
		}

		/// <summary>
		/// Closing the window that holds the wizard is what Finish and Cancel do by default.
		/// </summary>
		public bool FinishButtonClosesWindow { get; set; } = true;

		public bool CancelButtonClosesWindow { get; set; } = true;

		public event CancelRoutedEventHandler Next
		{
			add => AddHandler(NextEvent, value);
			remove => RemoveHandler(NextEvent, value);
		}

		public event CancelRoutedEventHandler Previous
		{
			add => AddHandler(PreviousEvent, value);
			remove => RemoveHandler(PreviousEvent, value);
		}

		public event RoutedEventHandler Finish
		{
			add => AddHandler(FinishEvent, value);
			remove => RemoveHandler(FinishEvent, value);
		}

		public event RoutedEventHandler Cancel
		{
			add => AddHandler(CancelEvent, value);
			remove => RemoveHandler(CancelEvent, value);
		}

		public event RoutedEventHandler Help
		{
			add => AddHandler(HelpEvent, value);
			remove => RemoveHandler(HelpEvent, value);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			Hook("PART_Help", () => RaiseEvent(new RoutedEventArgs(HelpEvent, this)));
			Hook("PART_Back", () => Move(PreviousEvent, -1));
			Hook("PART_Next", () => Move(NextEvent, 1));
			Hook("PART_Finish", () => Close(FinishEvent, FinishButtonClosesWindow, true));
			Hook("PART_Cancel", () => Close(CancelEvent, CancelButtonClosesWindow, false));
		}

		private void Hook(string partName, System.Action action)
		{
			if (GetTemplateChild(partName) is ButtonBase button)
			{
				button.Click += (s, e) => action();
			}
		}

		/// <summary>
		/// Raises Next or Previous; unless a handler cancels, the page <paramref name="step"/> places on becomes current.
		/// </summary>
		private void Move(RoutedEvent routedEvent, int step)
		{
			var args = new CancelRoutedEventArgs(routedEvent, this);
			RaiseEvent(args);
			if (args.Cancel)
			{
				return;
			}
			// The toolkit's wizard also follows a page's own NextPage or PreviousPage and its
			// can-select flags. This stub only steps through the items in their order.
			var pages = Items.OfType<WizardPage>().ToList();
			int index = pages.IndexOf(CurrentPage) + step;
			if (index >= 0 && index < pages.Count)
			{
				CurrentPage = pages[index];
			}
		}

		private void Close(RoutedEvent routedEvent, bool closeWindow, bool dialogResult)
		{
			RaiseEvent(new RoutedEventArgs(routedEvent, this));
			var window = Window.GetWindow(this);
			if (closeWindow && window != null)
			{
				try
				{
					window.DialogResult = dialogResult;
				}
				catch (System.InvalidOperationException)
				{
					// Not shown as a dialog: closing is enough.
				}
				window.Close();
			}
		}

		private static ControlTemplate BuildTemplate()
		{
			var dock = new FrameworkElementFactory(typeof(DockPanel));
			var buttons = new FrameworkElementFactory(typeof(StackPanel));
			buttons.SetValue(DockPanel.DockProperty, Dock.Bottom);
			buttons.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			buttons.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
			// All five buttons are always shown and enabled here. The toolkit's wizard shows or
			// enables them according to the current page.
			foreach (var part in new[] { "Help", "Back", "Next", "Finish", "Cancel" })
			{
				var button = new FrameworkElementFactory(typeof(Button), "PART_" + part);
				button.SetValue(ContentControl.ContentProperty, part);
				button.SetValue(MarginProperty, new Thickness(4));
				button.SetValue(MinWidthProperty, 75.0);
				buttons.AppendChild(button);
			}
			dock.AppendChild(buttons);
			var page = new FrameworkElementFactory(typeof(ContentPresenter));
			page.SetBinding(ContentPresenter.ContentProperty,
				new System.Windows.Data.Binding(nameof(CurrentPage)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
			dock.AppendChild(page);
			return new ControlTemplate(typeof(Wizard)) { VisualTree = dock };
		}
	}
}
