/*
 * Creates a ribbon group for a plugin ribbon group extension through the UI factory, using the
 * descriptor's id and name and no icon. The plugin instance then fills the group when it
 * implements IPluginRibbonGroup; otherwise the group stays empty.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class PluginRibbonGroup
	{
		private PluginRibbonGroupDescriptor _descriptor;
		private IRibbonGroup _group;

		public PluginRibbonGroup(IStudioWindow window, PluginRibbonGroupDescriptor descriptor, IConditionInitializer conditionInitializer)
		{
			_descriptor = descriptor;
			_group = InternalUIFactory.Instance.CreateRibbonGroup(window, descriptor.Id, descriptor.Name);
			var instance = descriptor.CreateInstance() as IPluginRibbonGroup;
			instance?.FillRibbonGroup(_group);
		}

		public IRibbonGroup Group => _group;
	}
}
