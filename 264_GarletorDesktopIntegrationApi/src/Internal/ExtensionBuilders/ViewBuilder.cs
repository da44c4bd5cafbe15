/*
 * Builds platform views for extensions marked with ViewAttribute. The plugin framework's default
 * instance is treated as a public view controller, and the attribute's AllowViewParts flag picks
 * the wrapper: a docking view that can host view parts, or a plain view.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
	[ExtensionBuilder(typeof(ViewAttribute), typeof(IView))]
	internal class ViewBuilder : IExtensionBuilder
	{
		private readonly ILoggerFactory _loggerFactory;
		private readonly IStudioWindow _studioWindow;
		private readonly IEventAggregator _eventAggregator;

		public ViewBuilder(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator)
		{
			_loggerFactory = loggerFactory;
			_studioWindow = studioWindow;
			_eventAggregator = eventAggregator;
		}

		#region IExtensionBuilder
		public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
		{
			// The cast throws InvalidCastException if the default instance is not an
			// AbstractViewController.
			var publicViewController = (AbstractViewController)defaultInstance;

			// The docking path needs the logger factory, studio window and event aggregator
			// injected into this builder; the plain path needs only the extension.
			return ((ViewAttribute)extension.ExtensionAttribute).AllowViewParts 
				? publicViewController.ToInternalDockingView(_loggerFactory, _studioWindow, extension, _eventAggregator)
				: (IView)publicViewController.ToInternal(extension);
		}

		#endregion
	}
}
