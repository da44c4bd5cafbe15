/*
 * Registers the telemetry parts in the DI container and later publishes the telemetry service
 * globally. Initialize wires the build-version assembly provider, while MinimumAPIFunctionality
 * wires the standalone one. Both then share the common registrations, and one of them must run
 * before StartServices. The service itself is built lazily on first resolution, and it needs an
 * ITelemetrySettings registration somewhere in the container.
 */
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry.Interfaces;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Telemetry;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.Desktop.Telemetry
{
	[ExcludeFromCodeCoverage]
	public class TelemetryModule : IModule
	{
		private readonly bool _useInactiveTelemetry;

		public TelemetryModule(bool useInactiveTelemetry = false)
		{
			_useInactiveTelemetry = useInactiveTelemetry;
		}

		public void Initialize(IContainer container)
		{
			container.Register<IAssemblyInfoProvider, AssemblyInfoProvider>();
			RegisterCommonFunctionality(container);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
			container.Register<IAssemblyInfoProvider, ApiStandAloneAssemblyInfoProvider>();
			RegisterCommonFunctionality(container);
		}

		private void RegisterCommonFunctionality(IContainer container)
		{
			container.Register<IMachineInfoProvider, MachineInfoProvider>();
			// Because the registration is a singleton, the enabled check and the client setup run
			// once, at the first resolution. A later change to the settings has no effect on that
			// instance.
			container.Register<ITelemetryService>(() =>
			{
				ITelemetrySettings telemetrySettings = container.GetInstance<ITelemetrySettings>();
				if (telemetrySettings.EnableTelemetrics && !_useInactiveTelemetry)
				{
					TelemetryConfiguration telemetryConfiguration = TelemetryConfiguration.CreateDefault();
					TelemetryClient telemetryClient = new TelemetryClient(telemetryConfiguration);
					IAssemblyInfoProvider assemblyInfoProvider = container.GetInstance<IAssemblyInfoProvider>();
					IMachineInfoProvider machineInfoProvider = container.GetInstance<IMachineInfoProvider>();
					TelemetrySessionData telemetrySessionData = new TelemetrySessionData(telemetrySettings, assemblyInfoProvider, machineInfoProvider);
					// The session context is filled before the client is wrapped, so every item
					// the service sends carries the session, assembly and machine data.
					telemetrySessionData.FillTelemetryContext(telemetryClient.Context);
					return new TelemetryService(telemetryClient);
				}
				return new InactiveTelemetryService();
			}, Lifestyle.Singleton);
		}

		public void StartServices(IContainer container)
		{
			// Resolving here triggers the factory above if nothing has resolved the service yet.
			GlobalServices.Context.RegisterService(container.GetInstance<ITelemetryService>());
		}
	}
}
