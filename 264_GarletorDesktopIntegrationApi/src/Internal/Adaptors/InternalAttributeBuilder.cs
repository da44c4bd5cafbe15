/*
 * Turns an extension's layout attributes into internal command-bar location attributes. Layout
 * attributes of type TLayoutAttribute are filtered by their LocationByType, each survivor is
 * expanded into locations by LocationsFactory, and the caller's creator converts every layout and
 * location pair, with null results dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal static class InternalAttributeBuilder
	{
		public static List<TInternalAttribute> Build<TInternalAttribute,TTargetAttribute,TLayoutAttribute>(IExtension extension,Predicate<ILocation> locationPredicate,Func<TLayoutAttribute,ILocation,TInternalAttribute> internalAttributeCreator)
			where TInternalAttribute:AbstractCommandBarItemLocation,new()
			where TTargetAttribute : ExtensionAttribute
			where TLayoutAttribute:AbstractLayoutAttribute
		{
			// get the layout attributes
			var layoutAttributes = extension.GetAuxiliaryExtensionAttributes<TLayoutAttribute>();
			// convert the location attribute to an internal one
			var filteredLayoutAttributes =	layoutAttributes.Where(la =>
			{
				//test if the locationbytype is marked with the target attribute
				var locaByTypeAsTargetAttribute = la.LocationByType.GetAttributeOrDefault<TTargetAttribute>();				
				// A LocationByType marked with TTargetAttribute is accepted outright, without
				// consulting the predicate.
				if (locaByTypeAsTargetAttribute != null)
				{
					return true;
				}
				//test if the locationbytype implements the  ILocation interface
				if (typeof(ILocation).IsAssignableFrom(la.LocationByType))
				{
					// The instance exists only so the predicate can inspect it; this needs a
					// parameterless constructor, and Activator.CreateInstance throws otherwise.
					var ilocaInstance = (ILocation)Activator.CreateInstance(la.LocationByType);
					return locationPredicate(ilocaInstance);
				}
				// Types that neither carry the target attribute nor implement ILocation are
				// excluded.
				return false;
			});
			var resultList=new List<TInternalAttribute>();
			// Where is lazy, so the filter, including the Activator calls, runs during this loop
			// rather than at the assignment above.
			foreach (var layout in filteredLayoutAttributes)
			{
				var locations = LocationsFactory.CreateLocations(layout);
				foreach (var location in locations)
				{
					var internalAttribute = internalAttributeCreator(layout, location);
					// Null results are skipped, so the returned list never holds null entries and
					// may be empty.
					if (internalAttribute != null)
					{
						resultList.Add(internalAttribute);
					}
				}
				
			}
			return resultList;
		}
	}
}
