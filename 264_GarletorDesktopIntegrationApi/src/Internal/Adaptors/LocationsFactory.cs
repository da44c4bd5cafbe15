/*
 * Turns a location-aware attribute into one or more ILocation objects by inspecting its
 * LocationByType. With no type, it yields a single DynamicLocation. With a type that implements
 * ILocation, it instantiates that type. With a type marked as a ribbon group, it recurses through
 * the group's layout attributes and nests each resulting path under the group id. Any other type
 * raises StudioException.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal static class LocationsFactory
    {
        public static IEnumerable<ILocation> CreateLocations(ILocationAware locationAware)
        {
            // With no target type, a dynamic location is used, and only z-order and separator are
            // carried over from the attribute.
            if (locationAware.LocationByType == null)
            {
                return
                    new ILocation[]
                    {
                        new DynamicLocation()
                        {
                            ZIndex = locationAware.ZIndex,
                            IsSeparator = locationAware.IsSeparator
                        }
                    };
            }

            // Activator requires a public parameterless constructor, and the new location then
            // takes the caller's z-order and separator.
            if (typeof(ILocation).IsAssignableFrom(locationAware.LocationByType))
            {
                var location = (ILocation)Activator.CreateInstance(locationAware.LocationByType);
                location.ZIndex = locationAware.ZIndex;
                location.IsSeparator = locationAware.IsSeparator;
                return new ILocation[] { location };
            }

            var ribbonGroupAttribute = locationAware.LocationByType.GetAttributeOrDefault<RibbonGroupAttribute>();
            if (ribbonGroupAttribute != null)
            {
                // The ribbon group have a parent
                var locations = new List<ILocation>();

                // Get all instances of ribbon group layout attribute
                var ribbonGroupLayouts = locationAware.LocationByType.GetAttributes<RibbonGroupLayoutAttribute>();

                // Create the locations for the ribbon group layouts
                foreach (var ribbonGroupLayout in ribbonGroupLayouts)
                {
                    // Each layout is itself location-aware, so this recursion resolves the
                    // layout's own target first, and a layout that points at another ribbon group
                    // nests the path one level deeper.
                    foreach (var location in CreateLocations(ribbonGroupLayout))
                    {
                        // For example, a layout resolving to helpRibbon with group id Grp gives
                        // helpRibbon/Grp.
                        var path = location.Path + "/" + ribbonGroupAttribute.Id;
                        var dynamicLocation = new DynamicLocation(path, location);
                        locations.Add(dynamicLocation);
                    }
                }

                return locations;
            }

            // This is reached when LocationByType neither implements ILocation nor carries
            // RibbonGroupAttribute, and the message reports the attribute's own type.
            throw new StudioException($"Cannot create paths for the {locationAware.GetType()}");
        }
    }
}
