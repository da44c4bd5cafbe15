/*
 * Creator functions that fit the internalAttributeCreator shape of InternalAttributeBuilder.Build.
 * Each turns a layout attribute and one resolved location into an internal location attribute. The
 * two ribbon-group overloads copy the location's path and neighbour hints and take the instance
 * name from the layout's Name. The context-menu one passes only the path, with an empty second
 * constructor argument, and ignores the layout attribute.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	using Garletor.Desktop.IntegrationApi.Extensions;
	using Garletor.Desktop.IntegrationApi.Extensions.Internal;
	using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

	internal static class InternalAttributeFactory
	{
		public static RibbonGroupLocationAttribute CreateRibbonGroupLocation(
			ActionLayoutAttribute actionLayoutAttribute,
			AbstractLocation location
		)
		{
			return new RibbonGroupLocationAttribute
			{
				IntegrationLocation = location,
				InsertAfter = location.InsertAfter,
				InsertBefore = location.InsertBefore,
				Path = location.Path,
				InstanceName = actionLayoutAttribute.Name,
			};
		}

		public static RibbonGroupLocationAttribute CreateRibbonGroupLocation(
			RibbonGroupLayoutAttribute ribbonGroupLayoutAttribute,
			AbstractLocation location
		)
		{
			return new RibbonGroupLocationAttribute
			{
				IntegrationLocation = location,
				InsertAfter = location.InsertAfter,
				InsertBefore = location.InsertBefore,
				Path = location.Path,
				InstanceName = ribbonGroupLayoutAttribute.Name,
			};
		}

		public static ContextMenuLocationAttribute CreateContextMenuLocation(
			ActionLayoutAttribute actionLayoutAttribute,
			AbstractLocation location
		)
		{
			return new ContextMenuLocationAttribute(
				location.Path,
				string.Empty
			)
			{
				IntegrationLocation = location
			};
		}
	}
}
