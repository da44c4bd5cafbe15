/*
 * Builds a menu for a plugin menu extension. The UI factory creates the menu with the descriptor's
 * id, name and icon. The plugin's instance then fills it if it implements IPluginMenu; otherwise
 * the menu stays empty.
 */
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginMenu
	{
		private PluginMenuDescriptor _descriptor;
		private IMenu _menu;
		private Icon? _icon;

		public PluginMenu(IStudioWindow window, PluginMenuDescriptor descriptor, IConditionInitializer conditionInitializer)
		{
			// This assignment must come before the factory call, because the Icon getter reads
			// _descriptor.
			_descriptor = descriptor;
			_menu = InternalUIFactory.Instance.CreateMenu(window, _descriptor.Id, _descriptor.Name, Icon);

			var instance = descriptor.CreateInstance() as IPluginMenu;
			instance?.FillMenu(_menu);
		}

		private Icon? Icon
		{
			get
			{
				// The icon is loaded from plugin resources on first use. When the attribute names
				// no icon, _icon stays null and this check repeats on later reads.
				if (_icon == null && _descriptor != null)
				{
					_icon = _descriptor.Extension.ExtensionAttribute.Icon != null
						? _descriptor.Extension.Plugin.GetPluginResource<Icon>(_descriptor.Extension.ExtensionAttribute.Icon)
						: null;
				}
				return _icon;
			}
		}

		public IMenu Menu => _menu;
	}
}
