/*
 * Produces command-bar location attributes from an extension's ActionLayoutAttribute declarations
 * by handing InternalAttributeBuilder a filter and a projection. Only locations aimed at a ribbon
 * tab or a plugin menu pass the filter. Ribbon-tab locations become ribbon group locations and
 * menu locations become context-menu locations, both through InternalAttributeFactory.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class ActionLocationBuilder : ILocationBuilder
	{
		public IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
			where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
			where TTargetAttribute : ExtensionAttribute
		{
			// The as cast yields null when TInternalAttribute differs from the created type: for
			// example, requesting ContextMenuLocationAttribute for a location targeting
			// PluginRibbonTabAttribute gives null for that entry.
			return InternalAttributeBuilder.Build<TInternalAttribute, TTargetAttribute, ActionLayoutAttribute>(extension,
				location => location.TargetAttributeType == typeof(PluginRibbonTabAttribute) || location.TargetAttributeType == typeof(PluginMenuAttribute),
				(layoutAttribute, location) => (location.TargetAttributeType == typeof(PluginRibbonTabAttribute)
					? InternalAttributeFactory.CreateRibbonGroupLocation(layoutAttribute, location) as TInternalAttribute
					: InternalAttributeFactory.CreateContextMenuLocation(layoutAttribute, location) as TInternalAttribute));
		}
	}
}
