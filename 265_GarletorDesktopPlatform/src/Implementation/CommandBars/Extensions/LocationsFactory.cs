/*
 * Turns an ILocationAware declaration into one or more AbstractLocation objects, choosing by what
 * LocationByType holds: nothing, a location class, or a type marked with RibbonGroupAttribute. The
 * ribbon-group case recurses over that type's RibbonGroupLayoutAttribute entries and nests each
 * resulting path under the group's Id.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal static class LocationsFactory
	{
		public static IEnumerable<AbstractLocation> CreateLocations(ILocationAware locationAware)
		{
			// With no target type the result is a single DynamicLocation carrying only the z-index
			// and the separator flag.
			if (locationAware.LocationByType == null)
			{
				return new DynamicLocation[] {
							new DynamicLocation
							{
								ZIndex = locationAware.ZIndex,
								IsSeparator = locationAware.IsSeparator
							}
						};
			}

			if (typeof(AbstractLocation).IsAssignableFrom(locationAware.LocationByType))
			{
				// LocationByType needs a public parameterless constructor, or Activator throws.
				var location = (AbstractLocation)Activator.CreateInstance(locationAware.LocationByType);
				location.ZIndex = locationAware.ZIndex;
				location.IsSeparator = locationAware.IsSeparator;
				return new AbstractLocation[] { location };
			}

			var descriptor = locationAware.LocationByType.GetAttributeOrDefault<RibbonGroupAttribute>();
			if (descriptor != null)
			{
				var locations = new List<AbstractLocation>();
				// Each layout attribute is itself location-aware, so the recursion resolves its
				// own target, which may be another ribbon group; a type with no layout attributes
				// yields an empty list.
				foreach (var groupLayout in locationAware.LocationByType.GetAttributes<RibbonGroupLayoutAttribute>())
				{
					foreach (var location in CreateLocations(groupLayout))
					{
						// For example, an inner path "Home" and a group Id "Tools" give
						// "Home/Tools".
						var dynamicLocationPath = location.Path + "/" + descriptor.Id;
						DynamicLocation dynamicLocation = DynamicLocation.CreateFrom(location, dynamicLocationPath);
						// The z-index comes from the outer declaration, but the separator flag
						// comes from the inner location.
						dynamicLocation.ZIndex = locationAware.ZIndex;
						dynamicLocation.IsSeparator = location.IsSeparator;
						locations.Add(dynamicLocation);
					}
				}
				return locations;
			}

			// Any other LocationByType is rejected, and the message names the declaring object's
			// type.
			throw new Exception($"Cannot create paths for the {locationAware.GetType()}");
		}
	}
}
