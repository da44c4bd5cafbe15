/*
 * Chooses how internal location attributes of one kind are obtained for an extension. Attributes
 * already attached to the extension win outright. Otherwise a builder is picked by the runtime
 * type of the extension's attribute, either ribbon group or action, and any other type yields an
 * empty list. A single lazily created instance holds the builder table.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.Core.PluginFramework;


namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class InternalLocationAttributeBuilder
	{
		private static readonly Lazy<InternalLocationAttributeBuilder> _instance =
			new Lazy<InternalLocationAttributeBuilder>(() => new InternalLocationAttributeBuilder());

		private readonly Dictionary<Type, ILocationBuilder> _builders;

		private InternalLocationAttributeBuilder()
		{
			// The lookup uses GetType() as an exact key, so a subclass of either attribute finds
			// no builder and gets an empty list.
			_builders = new Dictionary<Type, ILocationBuilder>
			{
				{ typeof(Garletor.Desktop.IntegrationApi.Extensions.RibbonGroupAttribute), new RibbonGroupLocationBuilder() },
				{ typeof(ActionAttribute), new ActionLocationBuilder() },
			};
		}

		public static InternalLocationAttributeBuilder Instance => _instance.Value;

		public IEnumerable<TInternalAttribute> Build<TInternalAttribute, TTargetAttribute>(
			IExtension extension
		)
			where TInternalAttribute : AbstractCommandBarItemLocationAttribute, new()
			where TTargetAttribute : Garletor.Desktop.IntegrationApi.Extensions.AbstractCommandBarItemAttribute
		{
			// first check to see if there are already specified and compiled locations
			var locations = extension.GetAuxiliaryExtensionAttributes<TInternalAttribute>();
			// Any non-empty set of attached attributes is returned as is, and the builders are not
			// consulted.
			if (locations.Length > 0)
			{
				return locations;
			}

			// if not then go with the build steps
			var type = extension.ExtensionAttribute.GetType();
			if (!_builders.TryGetValue(type, out var builder))
			{
				return new List<TInternalAttribute>();
			}

			return builder.Build<TInternalAttribute, TTargetAttribute>(extension);
		}
	}
}
