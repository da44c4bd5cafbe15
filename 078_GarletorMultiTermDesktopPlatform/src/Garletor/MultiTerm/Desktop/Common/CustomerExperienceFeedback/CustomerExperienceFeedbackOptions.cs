/*
 * Exposes the user's telemetry consent and a client identifier through a settings group fetched
 * lazily from the global user settings service, plus a machine-wide policy read from the registry.
 * IsTelemetryEnabled and GetClientUID both read and write through the same cached group, while
 * IsTelemetryFeedbackEnabled queries the registry on every call and shares no state with them. The
 * settings group class maps each property onto a named setting with a default value.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Services;
using MultiTerm.Core.Telemetry;
using Microsoft.Win32;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Common.CustomerExperienceFeedback
{
    // Reads customer experience feedback options, provides access to Customer Experience settings 
    public class CustomerExperienceFeedbackOptions: ITelemetryUserSettings
    {
        const string TelemetryFeedbackEnabledRegistryKeyName = @"SOFTWARE\Wow6432Node\Policies\Drarovex\MultiTerm18";
        const string TelemetryFeedbackEnabledRegistryKeyValue = "EnableCustomerExperienceFeedback";

        /// <summary>
        /// Holds the group after its first lookup, so every later access reuses the same instance.
        /// </summary>
        private CustomerExperienceFeedbackSettingsGroup settingGroup;

        CustomerExperienceFeedbackSettingsGroup SettingGroup
        {
            get
            {
                if (settingGroup == null)
                {
                    settingGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<CustomerExperienceFeedbackSettingsGroup>();
                }

                return settingGroup;
            }
        }

        public bool IsTelemetryEnabled
        {
            get
            {
                return this.SettingGroup.ProvideFeedback;
            }

            set
            {
                this.SettingGroup.ProvideFeedback = value;
            }
        }

        /// <summary>
        /// Returns false only when the value exists and is an int equal to zero. A missing key, a
        /// missing value, a non-int value or any exception all give true, so 1 gives true, 0 gives
        /// false and a string "0" gives true.
        /// </summary>
        public bool IsTelemetryFeedbackEnabled()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(TelemetryFeedbackEnabledRegistryKeyName))
                {
                    // OpenSubKey returns null when the key is absent, and the null-conditional
                    // call then yields null, which falls through to true.
                    var value = key?.GetValue(TelemetryFeedbackEnabledRegistryKeyValue);

                    if (value is int intValue)
                    {
                        return intValue != 0;
                    }
                }

            }
            catch (Exception)
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// A null or empty stored value counts as no id. A new GUID is then generated and stored,
        /// so later calls through this group return the same string.
        /// </summary>
        public string GetClientUID()
        {
            var existingUid = SettingGroup.ClientUID;

            if (String.IsNullOrEmpty(existingUid))
            {
                existingUid = Guid.NewGuid().ToString();
                SettingGroup.ClientUID = existingUid;
            }

            return existingUid;
        }
    }

    /// <summary>
    /// Settings for customer experience feedback
    /// </summary>
    class CustomerExperienceFeedbackSettingsGroup : SettingsGroup
    {
        const string CustomerExperienceProvideFeedbackId = "CustomerExperienceProvideFeedback";
        const string CustomerExperienceClientUIDId = "CustomerExperienceClientUID";

        public bool ProvideFeedback
        {
            get
            {
                // Defaults to true when the setting has never been written.
                return GetSetting<bool>(CustomerExperienceProvideFeedbackId, true);
            }

            set
            {
                GetSetting<bool>(CustomerExperienceProvideFeedbackId).Value = value;
            }
        }

        public string ClientUID
        {
            get
            {
                // An empty default is what GetClientUID detects to create a new id.
                return GetSetting<string>(CustomerExperienceClientUIDId, "");
            }

            set
            {
                GetSetting<string>(CustomerExperienceClientUIDId).Value = value;
            }
        }
    }
}
