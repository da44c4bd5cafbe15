using System;
using Garletor.Core.Settings;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// The telemetry settings group of the user settings. The machine policy value
	/// "EnableCustomerExperienceFeedback" (a DWORD under HKLM\SOFTWARE\Policies\Garletor\Studio)
	/// set to 0 turns sending off whatever the user chose; a missing or unreadable policy leaves
	/// the user's choice, which is on by default.
	/// </summary>
	public class TelemetrySettings : SettingsGroup, ITelemetrySettings
	{
		public const string PolicyKeyName = @"SOFTWARE\Policies\Garletor\Studio";
		private const string EnableTelemetricsKey = "EnableTelemetrics";
		private const string ClientUidKey = "ClientUID";

		public ILogger<TelemetrySettings> Logger { get; set; }

		public bool EnableTelemetrics
		{
			get => EnableCustomerExperienceFeedback && GetSetting(EnableTelemetricsKey, true).Value;
			set => GetSetting(EnableTelemetricsKey, true).Value = EnableCustomerExperienceFeedback && value;
		}

		public string ClientUid
		{
			get => GetSetting(ClientUidKey, string.Empty).Value;
			set => GetSetting(ClientUidKey, string.Empty).Value = value;
		}

		public bool EnableCustomerExperienceFeedback
		{
			get
			{
				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey(PolicyKeyName))
					{
						if (key?.GetValue("EnableCustomerExperienceFeedback") is int value)
						{
							return value != 0;
						}
					}
				}
				catch (Exception e) when (e is System.Security.SecurityException || e is UnauthorizedAccessException || e is System.IO.IOException)
				{
					Logger?.LogWarning(e, "The telemetry policy could not be read.");
				}

				return true;
			}
		}
	}
}
