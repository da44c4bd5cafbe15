/*
 * Produces the IPluginRibbonGroup for a type marked with RibbonGroupAttribute by wrapping the
 * plugin's default instance through ToInternal.
 */
using System;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;

using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
	[ExtensionBuilder(typeof(RibbonGroupAttribute), typeof(IPluginRibbonGroup))]
	internal class RibbonGroupBuilder : IExtensionBuilder
	{
		public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
		{
			// The default instance must derive from AbstractRibbonGroup; anything else, null
			// included, fails with InvalidOperationException naming the extension type.
			if (!(defaultInstance is AbstractRibbonGroup))
			{
				throw new InvalidOperationException($"{extension.ExtensionType} must inherit the {typeof(AbstractRibbonGroup)} class.");
			}
			return ((AbstractRibbonGroup)defaultInstance).ToInternal();
		}
	}
}
