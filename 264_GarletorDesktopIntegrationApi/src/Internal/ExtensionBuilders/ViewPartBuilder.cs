/*
 * Builds platform view parts for ViewPartAttribute extensions, accepting either a view-part
 * controller or a content view controller as the default instance and wrapping each in its own
 * adaptor.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
	[ExtensionBuilder(typeof(ViewPartAttribute), typeof(Platform.IViewPart))]
	internal class ViewPartBuilder : IExtensionBuilder
	{
		#region IExtensionBuilder
		public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
		{
			var viewPartController = defaultInstance as AbstractViewPartController;

			// A view-part controller is checked first and gets its own adaptor through ToInternal.
			if (viewPartController != null)
			{
				return viewPartController.ToInternal();
			}

			var contentViewController = defaultInstance as AbstractViewController;
			// A content view controller is hosted through the content-view adaptor instead.
			if (contentViewController != null)
			{
				return new InternalContentViewToViewPartAdaptor(contentViewController);
			}

			// Any other instance, including null, ends the build with an exception naming the
			// extension type.
			throw new Exception($"Cannot build an instace of type {typeof(AbstractViewPartController)} for the extension type {extension.ExtensionType}");
		}
		#endregion
	}
}
