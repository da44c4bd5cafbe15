/*
 * Turns a RibbonGroupAttribute on a plugin type into a PluginRibbonGroupAttribute, copying id,
 * name, description and icon directly. The target command bar site id and type come from the
 * action context resolved from the attribute's ContextByType.
 */
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using System.Linq;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
	[ExtensionBuilder(typeof(RibbonGroupAttribute), typeof(PluginRibbonGroupAttribute))]
	internal class PluginRibbonGroupAttributeBuilder : IExtensionBuilder
	{
		public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
		{
			var ribbonGroupAttribute = (RibbonGroupAttribute)extension.ExtensionAttribute;
			// Only the first layout attribute counts; with none, Size falls back to the ActionSize
			// of value 0, otherwise DisplayType is carried over by its integer value.
			var ribbonGroupLayoutAttribute = extension.ExtensionType.GetAttributes<RibbonGroupLayoutAttribute>().FirstOrDefault();

			var actionContext = ribbonGroupAttribute.ContextByType.GetActionContext();

			return new PluginRibbonGroupAttribute
			{
				Id = ribbonGroupAttribute.Id,
				Name = ribbonGroupAttribute.Name,
				Description = ribbonGroupAttribute.Description,
				Icon = ribbonGroupAttribute.Icon,
				TargetCommandBarSiteId = actionContext.TargetCommandBarSiteId,
				TargetCommandBarSiteType = actionContext.TargetCommandBarSiteType,
				Size = (ActionSize)(ribbonGroupLayoutAttribute == null ? 0 : (int)ribbonGroupLayoutAttribute.DisplayType)
			};
		}
	}
}
