/*
 * Connects a plugin popup extension to a host popup container. The constructor has the UI factory
 * create the container, then creates the plugin and, if it implements
 * IPluginPopupControlContainer, gives the container the plugin's control. Each time the container
 * raises Showing, the plugin's OnShow runs. The icon is loaded from the plugin's resources the
 * first time the factory call reads Icon.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginPopupControlContainer
	{
		private readonly PluginPopupControlContainerDescriptor _descriptor;
		private readonly IPluginPopupControlContainer _pluginPopupControlContainer;
		private readonly ICommandBarPopupControlContainer _popupControlContainer;
		private Icon _icon;

		public PluginPopupControlContainer(IStudioWindow window, PluginPopupControlContainerDescriptor descriptor , IConditionInitializer conditionInitializer)
		{
			_descriptor = descriptor;
			// _descriptor must be assigned before this call, because the Icon getter reads it.
			_popupControlContainer = InternalUIFactory.Instance.CreatePopupControlContainer(window, _descriptor.Id, _descriptor.Name, Icon);
			_popupControlContainer.Showing += PopupControlContainerOnShowing;
			_pluginPopupControlContainer = descriptor.CreateInstance() as IPluginPopupControlContainer;            

			// If the created instance doesn't implement the interface, the container gets no
			// control and Showing does nothing.
			if (_pluginPopupControlContainer != null)
			{
				_popupControlContainer.Control = _pluginPopupControlContainer.GetControl();
			}
		}

		private void PopupControlContainerOnShowing(object sender, EventArgs e)
		{
			if (_pluginPopupControlContainer != null)
			{
				_pluginPopupControlContainer.OnShow();
			}
		}

		private Icon Icon
		{
			get
			{
				if (_icon == null && _descriptor != null)
				{
					_icon = _descriptor.Extension.ExtensionAttribute.Icon != null ? _descriptor.Extension.Plugin.GetPluginResource<Icon>(_descriptor.Extension.ExtensionAttribute.Icon) : null;
				}

				return _icon;
			}
		}

		public ICommandBarPopupControlContainer PopupControlContainer
		{
			get { return _popupControlContainer; }
		}
	}
}
