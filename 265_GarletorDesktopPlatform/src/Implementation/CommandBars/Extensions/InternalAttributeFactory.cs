/*
 * Maps a layout attribute plus an AbstractLocation onto the concrete location attributes the
 * command bars use. It copies the path, and where applicable the insert-before and insert-after
 * hints, from the location, and keeps the location itself in IntegrationLocation.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal static class InternalAttributeFactory
	{
		public static RibbonGroupLocationAttribute CreateRibbonGroupLocation(ActionLayoutAttribute actionLayoutAttribute, AbstractLocation location)
		{
			return new RibbonGroupLocationAttribute
			{
				InsertAfter = location.InsertAfter,
				InsertBefore = location.InsertBefore,
				Path = location.Path,
				InstanceName = actionLayoutAttribute.Name,
				IntegrationLocation = location
			};
		}

		/// <summary>
		/// Same mapping as the ActionLayoutAttribute overload; only the source of InstanceName
		/// differs, here the ribbon group layout's Name.
		/// </summary>
		public static RibbonGroupLocationAttribute CreateRibbonGroupLocation(RibbonGroupLayoutAttribute ribbonGroupLayoutAttribute, AbstractLocation location)
		{
			return new RibbonGroupLocationAttribute
			{
				InsertAfter = location.InsertAfter,
				InsertBefore = location.InsertBefore,
				Path = location.Path,
				InstanceName = ribbonGroupLayoutAttribute.Name,
				IntegrationLocation = location
			};
		}

		public static ContextMenuLocationAttribute CreateContextMenuLocation(ActionLayoutAttribute actionLayoutAttribute, AbstractLocation location)
		{
			// Context-menu locations keep only the path: the second constructor argument is always
			// an empty string, and InsertAfter and InsertBefore are not copied.
			return new ContextMenuLocationAttribute(location.Path, string.Empty) { IntegrationLocation = location };
		}
	}
}
