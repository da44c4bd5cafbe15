/*
 * Creates a ViewDescriptor from a view extension, provided its attribute carries an Id.
 */
using System;

using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;

using Garletor.Desktop.IntegrationApi.Extensions;

using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
	[ExtensionBuilder(typeof(ViewAttribute), typeof(ViewDescriptor))]
	internal class ViewDescriptorBuilder : IExtensionBuilder
	{
		public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
		{
			// A null or empty Id stops the build with an exception naming the instance's type and
			// the attribute's type.
			if (String.IsNullOrEmpty(extension.ExtensionAttribute.Id))
			{
				throw new Exception($"The {defaultInstance.GetType()} must be decorated with a {extension.ExtensionAttribute.GetType().Name} attribute which has a valid Id property");
			}
			return new ViewDescriptor(extension);
		}
	}
}
