/*
 * Builds a window menu from a plugin menu descriptor and lets the plugin object fill it once,
 * during construction.
 */
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginMenu
	{
		private readonly PluginMenuDescriptor _descriptor;
		private readonly IMenu _menu;
		private Icon _icon;

		public PluginMenu(IStudioWindow window, PluginMenuDescriptor descriptor, IConditionInitializer conditionInitializer)
		{
			// This assignment must come before CreateMenu, because the Icon getter reads
			// _descriptor.
			_descriptor = descriptor;
			_menu = InternalUIFactory.Instance.CreateMenu(window, _descriptor.Id, _descriptor.Name, Icon);
			if (descriptor.CreateInstance() is IPluginMenu pluginMenu)
			{
				// If the created instance is not an IPluginMenu, the menu stays as CreateMenu
				// returned it.
				pluginMenu.FillMenu(_menu);
			}
		}

		private Icon Icon
		{
			get
			{
				// Loads the icon resource from the plugin on first use and caches it; when the
				// attribute names no icon, _icon stays null and the check repeats on every read.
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
