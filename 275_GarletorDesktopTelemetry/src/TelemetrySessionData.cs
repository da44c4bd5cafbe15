using System;
using System.Globalization;
using Microsoft.ApplicationInsights.DataContracts;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry.Interfaces;

namespace Garletor.Desktop.Telemetry
{
	/// <summary>
	/// What every tracked item of a session carries: the installation's anonymous id (made and
	/// stored on first use), a new session id, the product version, and the machine's operating
	/// system, processor, memory and screens.
	/// </summary>
	internal class TelemetrySessionData : ITelemetrySessionData
	{
		private readonly ITelemetrySettings _settings;
		private readonly IAssemblyInfoProvider _assemblyInfoProvider;
		private readonly IMachineInfoProvider _machineInfoProvider;

		public TelemetrySessionData(ITelemetrySettings settings, IAssemblyInfoProvider assemblyInfoProvider, IMachineInfoProvider machineInfoProvider)
		{
			_settings = settings;
			_assemblyInfoProvider = assemblyInfoProvider;
			_machineInfoProvider = machineInfoProvider;
		}

		public void FillTelemetryContext(TelemetryContext telemetryContext)
		{
			if (string.IsNullOrEmpty(_settings.ClientUid))
			{
				_settings.ClientUid = Guid.NewGuid().ToString();
			}

			telemetryContext.User.Id = _settings.ClientUid;
			telemetryContext.Session.Id = Guid.NewGuid().ToString();
			telemetryContext.Component.Version = _assemblyInfoProvider.AssemblyVersion;
			telemetryContext.Device.OperatingSystem = _machineInfoProvider.GetWindowsFriendlyName();

			var properties = telemetryContext.GlobalProperties;
			properties["Application"] = _assemblyInfoProvider.AssemblyName;
			properties["Processor"] = _machineInfoProvider.GetProcessorType();
			properties["PhysicalMemory"] = _machineInfoProvider.GetPhysicalMemory("GB");
			properties["ScreenResolution"] = _machineInfoProvider.GetScreenResolutionData();
			properties["Culture"] = CultureInfo.CurrentUICulture.Name;
		}
	}
}
