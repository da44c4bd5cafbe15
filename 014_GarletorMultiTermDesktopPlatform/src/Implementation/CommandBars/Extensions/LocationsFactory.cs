/*
 * Resolves an ILocationAware's LocationByType into concrete locations. No type gives one empty
 * DynamicLocation, and an AbstractLocation type gives one new instance of it. A type marked as a
 * ribbon group is expanded through its own ribbon group layouts, and any other type throws.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	using System;
	using System.Collections.Generic;
	using Garletor.Desktop.IntegrationApi.Extensions;
	using Garletor.Desktop.IntegrationApi.Extensions.Internal;

	internal static class LocationsFactory
	{
		public static IEnumerable<AbstractLocation> CreateLocations(ILocationAware locationAware)
		{
			if (locationAware.LocationByType == null)
			{
				return new DynamicLocation[]
				{
					new DynamicLocation { ZIndex = locationAware.ZIndex, IsSeparator = locationAware.IsSeparator }
				};
			}

			if (typeof(AbstractLocation).IsAssignableFrom(locationAware.LocationByType))
			{
				// Activator needs a parameterless constructor on the location type. The layout's
				// ZIndex and IsSeparator overwrite whatever the new instance set.
				var location = (AbstractLocation)Activator.CreateInstance(locationAware.LocationByType);
				location.ZIndex = locationAware.ZIndex;
				location.IsSeparator = locationAware.IsSeparator;
				return new AbstractLocation[] { location };
			}

			var ribbonGroupLayoutAttribute =
				TypeExtensions.GetAttributeOrDefault<Garletor.Desktop.IntegrationApi.Extensions.RibbonGroupAttribute>(
					locationAware.LocationByType);
			if (ribbonGroupLayoutAttribute != null)
			{
				var result = new List<AbstractLocation>();
				var ribbonGroupLocationAttributes =
					TypeExtensions.GetAttributes<RibbonGroupLayoutAttribute>(locationAware.LocationByType);
				foreach (var ribbonGroupLocationAttribute in ribbonGroupLocationAttributes)
				{
					// This call is recursive, since each layout of the group is resolved the same
					// way and can expand further.
					var ribbonGroupLocations = CreateLocations(ribbonGroupLocationAttribute);
					foreach (var ribbonGroupLocation in ribbonGroupLocations)
					{
						// The group's Id is appended to each location's path, so a path P under a
						// group with Id G gives P/G.
						var path = $"{ribbonGroupLocation.Path}/{ribbonGroupLayoutAttribute.Id}";
						var actionLocation = DynamicLocation.CreateFrom(ribbonGroupLocation, path);
						// ZIndex comes from the outer layout, while IsSeparator is kept from the
						// group's own location.
						actionLocation.ZIndex = locationAware.ZIndex;
						actionLocation.IsSeparator = ribbonGroupLocation.IsSeparator;
						result.Add(actionLocation);
					}
				}

				return result;
			}

			throw new Exception($"Cannot create paths for the {locationAware.GetType()}");
		}
	}
}
