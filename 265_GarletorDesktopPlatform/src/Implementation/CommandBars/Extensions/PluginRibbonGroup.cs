/*
 * Creates a ribbon group in a window from a descriptor's Id and Name and, when the descriptor's
 * created instance is an IPluginRibbonGroup, lets that instance fill the group once.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginRibbonGroup
	{
		private readonly PluginRibbonGroupDescriptor _descriptor;
		private readonly IRibbonGroup _group;

		public PluginRibbonGroup(IStudioWindow window, PluginRibbonGroupDescriptor descriptor, IConditionInitializer conditionInitializer)
		{
			_descriptor = descriptor;
			_group = InternalUIFactory.Instance.CreateRibbonGroup(window, descriptor.Id, descriptor.Name);
			// The descriptor's CreateInstance override decides which object is tried here.
			if (descriptor.CreateInstance() is IPluginRibbonGroup pluginGroup)
			{
				pluginGroup.FillRibbonGroup(_group);
			}
		}

		public IRibbonGroup Group => _group;
	}
}
