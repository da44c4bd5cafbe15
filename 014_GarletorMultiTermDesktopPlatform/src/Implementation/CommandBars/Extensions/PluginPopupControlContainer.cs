/*
 * Builds a popup control container for a plugin extension through the UI factory. When the
 * plugin's instance implements IPluginPopupControlContainer, that instance's control is shown
 * inside the container. Each time the container fires Showing, the plugin instance's OnShow is
 * called.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	using System;
	using System.Drawing;
	using Garletor.MultiTerm.Desktop.Platform.CommandBars;
	using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
	using Garletor.MultiTerm.Desktop.Platform.Extensions;

	internal class PluginPopupControlContainer
	{
		private PluginPopupControlContainerDescriptor _descriptor;
		private IPluginPopupControlContainer _pluginPopupControlContainer;
		private ICommandBarPopupControlContainer _popupControlContainer;
		private Icon? _icon;

		public PluginPopupControlContainer(
			IStudioWindow window,
			PluginPopupControlContainerDescriptor descriptor,
			IConditionInitializer conditionInitializer)
		{
			// This assignment must come before the factory call, because the Icon getter reads
			// _descriptor.
			_descriptor = descriptor;
			_popupControlContainer = InternalUIFactory.Instance.CreatePopupControlContainer(window, _descriptor.Id,
				_descriptor.Name, Icon);
			// The handler is subscribed before the plugin instance exists. Its null check covers a
			// plugin that does not implement the interface.
			_popupControlContainer.Showing += PopupControlContainerOnShowing;
			_pluginPopupControlContainer = descriptor.CreateInstance() as IPluginPopupControlContainer;
			if (_pluginPopupControlContainer != null)
			{
				_popupControlContainer.Control = _pluginPopupControlContainer.GetControl();
			}
		}

		private void PopupControlContainerOnShowing(object sender, EventArgs e)
		{
			_pluginPopupControlContainer?.OnShow();
		}

		private Icon? Icon
		{
			get
			{
				// The icon is loaded from plugin resources once. When the attribute names none,
				// null is returned and this check repeats on later reads.
				if (_icon == null && _descriptor != null)
				{
					_icon = _descriptor.Extension.ExtensionAttribute.Icon != null
						? _descriptor.Extension.Plugin.GetPluginResource<Icon>(_descriptor.Extension.ExtensionAttribute.Icon)
						: null;
				}
				return _icon;
			}
		}

		public ICommandBarPopupControlContainer PopupControlContainer => _popupControlContainer;
	}
}
