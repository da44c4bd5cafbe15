/*
 * Turns an extension's layout attributes into internal location attributes. A layout is kept when
 * its LocationByType carries TTargetAttribute, or when that type is itself an AbstractLocation
 * that locationPredicate accepts. LocationsFactory expands each kept layout into one or more
 * locations. internalAttributeCreator then maps each layout and location pair to a result, and
 * null results are dropped. The output is a fully built list, not a lazy query.
 */
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	using System;
	using System.Linq;

	internal static class InternalAttributeBuilder
	{
		public static IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute, TLayoutAttribute>(
			IExtension extension,
			Predicate<AbstractLocation> locationPredicate,
			Func<TLayoutAttribute, AbstractLocation, TInternalAttribute> internalAttributeCreator
		)
			where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
			where TTargetAttribute : ExtensionAttribute
			where TLayoutAttribute : AbstractLayoutAttribute
		{
			var attributes = extension.GetAuxiliaryExtensionAttributes<TLayoutAttribute>();
			var actionLayouts = attributes.Where(la =>
				{
					if (la.LocationByType.GetAttributeOrDefault<TTargetAttribute>() != null)
						return true;

					if (typeof(AbstractLocation).IsAssignableFrom(la.LocationByType))
					{
						// The instance is created only so the predicate can inspect it. The
						// location type needs a parameterless constructor, otherwise Activator
						// throws.
						var location = (AbstractLocation)Activator.CreateInstance(la.LocationByType);
						return locationPredicate(location);
					}

					return false;
				})
				.ToList();

			var attrs = new List<TInternalAttribute>();
			foreach (var la in actionLayouts)
			{
				var ribbonGroupLocations = LocationsFactory.CreateLocations(la);
				foreach (var location in ribbonGroupLocations)
				{
					var attr = internalAttributeCreator(la, location);
					if (attr != null)
						attrs.Add(attr);
				}
			}

			return attrs;
		}
	}
}
