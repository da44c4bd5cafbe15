/*
 * Creates a ribbon tab in a window from the descriptor's Id and Name and lets the plugin instance
 * fill it once, if that instance implements IPluginRibbonTab.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginRibbonTab
	{
		private readonly PluginRibbonTabDescriptor _descriptor;
		private readonly IRibbonTab _tab;

		public PluginRibbonTab(IStudioWindow window, PluginRibbonTabDescriptor descriptor, IConditionInitializer conditionInitializer)
		{
			_descriptor = descriptor;
			_tab = InternalUIFactory.Instance.CreateRibbonTab(window, descriptor.Id, descriptor.Name);
			if (descriptor.CreateInstance() is IPluginRibbonTab pluginTab)
			{
				pluginTab.FillRibbonTab(_tab);
			}
		}

		public IRibbonTab Tab => _tab;
	}
}
