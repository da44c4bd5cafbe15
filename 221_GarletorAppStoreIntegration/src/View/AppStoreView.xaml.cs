/*
 * Code-behind for the plugin listing that turns mouse and keyboard input on plugin cards into
 * view-model commands and screen-reader announcements. The view model is cached on Loaded, and
 * every handler reads it afterwards, including the UseCompactListing flag that changes which arrow
 * keys are acted on. Card-level keys go through Border_PreviewKeyDown to install, open details or
 * announce text. List-level keys (Home, End, Up, Down and letter jumps) go through
 * ItemsControl_PreviewKeyDown and move focus to the AccessibleBorder inside an item container.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Controls;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	public partial class AppStoreView
	{
		/// <summary>
		/// Set in UserControl_Loaded; the key and mouse handlers below use it, so they expect
		/// Loaded to have run with an AppStoreViewModel as DataContext.
		/// </summary>
		private AppStoreViewModel _dataContext;

		public AppStoreView()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_dataContext = DataContext as AppStoreViewModel;
		}

		private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (sender is not Border border)
			{
				return;
			}

			if (border.DataContext is not Plugin pluginDetails)
			{
				return;
			}

			OpenPluginDetailsView(pluginDetails);
		}

		private void Border_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (sender is not Border border)
			{
				return;
			}

			if (border.DataContext is not Plugin pluginDetails)
			{
				return;
			}

			var key = e.Key;
			switch (key)
			{
				// In compact listing, Left and Right return without reading anything and without
				// setting Handled, which leaves the keys to default handling.
				case Key.Left when _dataContext.UseCompactListing:
				case Key.Right when _dataContext.UseCompactListing:
				{
					return;
				}

				case Key.Left:
				{
					// Left announces the latest version and the pricing name; for version number 3
					// and pricing name X, Read produces "Version 3. X.".
					Read(border, $"Version {pluginDetails.LatestVersion.VersionNumber}", pluginDetails.Pricing.Name);
					break;
				}

				case Key.Right:
				{
					Read(border, pluginDetails.ShortDescription);
					break;
				}

				// Return installs the plugin and Space opens its details window; neither case sets
				// Handled.
				case Key.Return:
				{
					pluginDetails.PluginCommandManager.InstallPluginCommand.Execute(null);
					break;
				}

				case Key.Space:
				{
					OpenPluginDetailsView(pluginDetails);
					break;
				}
			}
		}

		/// <summary>
		/// Joins the texts with ". " and appends a final period, so ("A", "B") becomes "A. B."; the
		/// announcement goes through the MainGrid found below the given element.
		/// </summary>
		private static void Read(FrameworkElement parent, params string[] texts)
		{
			var targetContent = $"{string.Join(". ", texts)}.";

			var mainGrid = parent.FindChild<Grid>("MainGrid");
			ScreenReaderHelper.Read(mainGrid, targetContent);
		}

		private void OpenPluginDetailsView(Plugin pluginDetails)
		{
			_dataContext.OpenPluginDetailsWindowCommand.Execute(pluginDetails);
		}

		private void ItemsControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			var itemsControl = sender as ItemsControl;
			var key = e.Key;
			switch (key)
			{
				// Home and End jump by index to the first and last item containers.
				case Key.Home:
				{
					MoveFocusWithIndex(itemsControl, 0, e);

					break;
				}

				case Key.End:
				{
					MoveFocusWithIndex(itemsControl, itemsControl.Items.Count - 1, e);

					break;
				}

				// Up and Down move spatially only outside compact listing; in compact mode no case
				// matches and the key is left unhandled.
				case Key.Up when !_dataContext.UseCompactListing:
				{
					MoveFocusWithNavigationDirection(FocusNavigationDirection.Up, e);

					break;
				}

				case Key.Down when !_dataContext.UseCompactListing:
				{
					MoveFocusWithNavigationDirection(FocusNavigationDirection.Down, e);

					break;
				}

				case >= Key.A and <= Key.Z:
				{
					// Ctrl+Q announces the item count instead of jumping; other modifiers are not
					// checked, so Ctrl with any other letter still jumps.
					if (Keyboard.Modifiers == ModifierKeys.Control && key == Key.Q)
					{
						var targetContent = $"{itemsControl.Items.Count} {StringResources.AppStore_Labels_PluginsCount}";
						Read(itemsControl, targetContent);
						break;
					}

					// For A to Z the enum name is the letter itself, so pressing P focuses the
					// first item whose Plugin name starts with p or P (ordinal, case-insensitive);
					// later matches are never reached, and no match leaves the key unhandled.
					var keyString = key.ToString();
					foreach (var item in itemsControl.Items)
					{
						if (item is not Plugin plugin)
						{
							continue;
						}

						if (!plugin.Name.StartsWith(keyString, StringComparison.OrdinalIgnoreCase))
						{
							continue;
						}

						var index = itemsControl.Items.IndexOf(item);
						MoveFocusWithIndex(itemsControl, index, e);
						e.Handled = true;
						break;
					}

					break;
				}
			}
		}

		private static void MoveFocusWithNavigationDirection(FocusNavigationDirection focusDirection, KeyEventArgs e)
		{
			// Traversal starts from the focused AccessibleBorder; if focus is on anything else,
			// the key is left unhandled.
			if (Keyboard.FocusedElement is not AccessibleBorder keyboardFocus)
			{
				return;
			}

			var moveFocusRequest = new TraversalRequest(focusDirection);
			keyboardFocus.MoveFocus(moveFocusRequest);
			e.Handled = true;
		}

		private static void MoveFocusWithIndex(ItemsControl itemsControl, int targetIndex, KeyEventArgs e)
		{
			// ContainerFromIndex gives null for items whose container has not been generated, so
			// nothing is focused when the target container does not exist.
			var targetDependency = itemsControl.ItemContainerGenerator
				.ContainerFromIndex(targetIndex);
			if (targetDependency == null)
			{
				return;
			}

			// Focus lands on the AccessibleBorder inside the generated container, and Handled is
			// set only when that focus call is reached.
			var border = MahApps.Metro.Controls.TreeHelper.FindChild<AccessibleBorder>(targetDependency);
			if (border == null)
			{
				return;
			}

			border.Focus();
			e.Handled = true;
		}
	}
}
