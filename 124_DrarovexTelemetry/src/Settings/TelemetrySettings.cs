/*
 * Combines per-user settings from UserSettingsService with a machine-wide registry value.
 * Telemetry counts as enabled only when both the registry value and the stored user setting allow
 * it.
 */
using System;
using Microsoft.Win32;
using Garletor.Versioning;
using Drarovex.Telemetry.Interfaces;

namespace Drarovex.Telemetry.Settings
{
    public class TelemetrySettings : ITelemetrySettings
    {
        private const string ClientUidKey = "ClientUID";
        private const string EnableTelemetricsKey = "EnableTelemetrics";
        private const string RegistryKeyName = @"SOFTWARE\Wow6432Node\Policies\Drarovex\Studio18";
        private readonly UserSettingsService _userSettingsService;

        public TelemetrySettings(UserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        public bool EnableTelemetrics
        {
            // A missing setting defaults to true. A stored string is parsed by Convert.ToBoolean,
            // so it must be a Boolean literal such as True or False.
            get => EnableCustomerExperienceFeedback && Convert.ToBoolean(_userSettingsService.GetSetting(EnableTelemetricsKey, true));
            // When the registry value is off, false is stored whatever value is passed.
            set => _userSettingsService.SaveSetting(EnableTelemetricsKey, EnableCustomerExperienceFeedback && value);
        }

        public string ClientUid
        {
            // Returns an empty string when no ClientUID setting exists.
            get => _userSettingsService.GetSetting(ClientUidKey, string.Empty).ToString();
            set => _userSettingsService.SaveSetting(ClientUidKey, value);
        }
        /// <inheritdoc/>
        public bool EnableCustomerExperienceFeedback
        {
            get
            {
                try
                {
                    using var key = Registry.LocalMachine.OpenSubKey(RegistryKeyName);
                    var EnableCustomerExperienceFeedback = key?.GetValue("EnableCustomerExperienceFeedback");
                    // Only an integer value counts: nonzero means true and zero means false. A
                    // missing key, another value type or any exception falls through to true.
                    if (EnableCustomerExperienceFeedback is int i)
                    {
                        return Convert.ToBoolean(i);
                    }
                }
                catch (Exception) { }

                return true;
            }
        }
    }
}
