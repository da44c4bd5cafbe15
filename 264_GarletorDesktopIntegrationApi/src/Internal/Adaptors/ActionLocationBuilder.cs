/*
 * Builds internal command-bar location attributes for an action extension by handing the work to
 * InternalAttributeBuilder, with ActionLayoutAttribute as the layout type and a filter that admits
 * ribbon-tab or menu locations.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using System.Collections.Generic;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class ActionLocationBuilder : ILocationBuilder
	{
		public List<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(IExtension extension)
			where TInternalAttribute : Platform.CommandBars.Extensions.AbstractCommandBarItemLocation, new()
			where TTargetAttribute : ExtensionAttribute
		{
			// Layouts whose LocationByType carries TTargetAttribute pass whatever this predicate
			// says; the predicate decides only for ILocation types, and each surviving layout and
			// location pair is converted by ToInternal.
			return InternalAttributeBuilder.Build<TInternalAttribute, TTargetAttribute, ActionLayoutAttribute>(extension, location => location.TargetAttributeType == typeof(Platform.CommandBars.Extensions.PluginRibbonTabAttribute) || location.TargetAttributeType == typeof(Platform.CommandBars.Extensions.PluginMenuAttribute), (actionLayout, location) => actionLayout.ToInternal<TInternalAttribute, TTargetAttribute>(location));
		}
	}
}
