/*
 * Code-behind for the installed-plugins list: clicks open a plugin's details, and keys on a plugin
 * card update it, open its details or open its more-options submenu. The submenu is located from
 * the card's MoreOptionsButton through the enclosing Border and a Menu named MoreOptionsMenu.
 * Whether that submenu is open decides if Return and Space act on the plugin. The view model is
 * cached on Loaded for the details command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.ViewModel;

namespace Garletor.AppStoreIntegration.View
{
	public partial class InstalledView
	{
		private InstalledViewModel _dataContext;

		public InstalledView()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			_dataContext = DataContext as InstalledViewModel;
		}

		private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var border = sender as Border;
			var pluginDetails = border.DataContext as Plugin;

			OpenPluginDetailsView(pluginDetails);
		}

		private void OpenPluginDetailsView(Plugin pluginDetails)
		{
			_dataContext.OpenPluginDetailsWindowCommand.Execute(pluginDetails);
		}

		private void Border_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			var border = sender as Border;
			var pluginDetails = border.DataContext as Plugin;

			var moreOptionsButton = border.FindChild<Button>("MoreOptionsButton");
			var moreOptionsSubmenu = GetSubMenu(moreOptionsButton);
			switch (e.Key)
			{
				case Key.Escape:
				{
					// Escape pulls focus back from an inner control onto the card itself and is
					// marked handled only when focus actually moves.
					if (!border.IsFocused)
					{
						border.Focus();
						e.Handled = true;
					}

					break;
				}

				case Key.Space:
				case Key.Return:
				{
					if (moreOptionsButton.IsFocused)
					{
						HandleButtonEvent(moreOptionsButton);
						e.Handled = true;
						break;
					}

					// With the button not focused, Return updates the plugin and Space opens
					// details, each only when a submenu was found and is closed; with no submenu
					// the null-conditional compares to false and nothing happens.
					if (e.Key == Key.Return)
					{
						if (pluginDetails.CanBeUpdated && moreOptionsSubmenu?.IsSubmenuOpen == false)
						{
							pluginDetails.PluginCommandManager.UpdatePluginCommand.Execute(null);
						}
					}
					else
					{
						if (moreOptionsSubmenu?.IsSubmenuOpen == false)
						{
							OpenPluginDetailsView(pluginDetails);
						}
					}

					break;
				}

				case Key.Left:
				{
					border.Focus();
					e.Handled = true;
					break;
				}

				// Right is marked handled with no action, which stops default arrow navigation
				// from acting on it.
				case Key.Right:
				{
					e.Handled = true;
					break;
				}

				// F10 arrives as Key.System with the real key in SystemKey; it opens the
				// more-options submenu the same way the button does.
				case Key.System when e.SystemKey == Key.F10:
				{
					HandleButtonEvent(moreOptionsButton);
					e.Handled = true;
					break;
				}
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			HandleButtonEvent(sender);
			// Marking Click handled stops it from routing further up from the button.
			e.Handled = true;
		}

		private static void HandleButtonEvent(object sender)
		{
			var button = sender as Button;
			var moreOptionsSubmenu = GetSubMenu(button);
			if (moreOptionsSubmenu is null)
			{
				return;
			}

			// Opens the submenu and moves focus to its first entry when that entry is a MenuItem.
			moreOptionsSubmenu.IsSubmenuOpen = true;
			if (moreOptionsSubmenu.Items[0] is MenuItem firstMenuItem)
			{
				firstMenuItem.Focus();
			}
		}

		private static MenuItem GetSubMenu(Button button)
		{
			var buttonsBorder = button.FindParent<Border>();
			var moreOptionsMenu = buttonsBorder.FindChild<Menu>("MoreOptionsMenu");

			return moreOptionsMenu?.FindChild<MenuItem>("MoreOptionsMenuItem");
		}
	}
}
