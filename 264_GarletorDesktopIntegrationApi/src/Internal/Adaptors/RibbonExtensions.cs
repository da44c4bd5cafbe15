/*
 * Lets an AbstractRibbonGroup be wrapped in a new InternalRibbonAdaptor, one per call.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal static class RibbonExtensions
	{
		public static IPluginRibbonGroup ToInternal(this AbstractRibbonGroup ribbonGroup)
		{
			return new InternalRibbonAdaptor(ribbonGroup);
		}
	}
}
