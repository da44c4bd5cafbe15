/*
 * Exposes the customer experience feedback preferences stored in a per-user settings group, plus a
 * read-only machine group policy read from the registry. The settings group is fetched from the
 * global user settings service on first use and then cached, while the policy is read again from
 * the registry on every get.
 */
using System;
using Microsoft.Win32;
using Garletor.MultiTerm.Desktop.Platform.Services;
using System.Configuration;

namespace Garletor.MultiTerm.Desktop.Common.CustomerExperienceFeedback
{
    public class CustomerExperienceFeedbackOptions
    {
        private CustomerExperienceFeedbackSettingsGroup settingGroup;

        private CustomerExperienceFeedbackSettingsGroup SettingGroup
        {
            get
            {
                if (settingGroup == null)
                {
                    // Loaded lazily on first access and kept for the life of this instance, so
                    // later reads and writes go to the same group object.
                    settingGroup = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<CustomerExperienceFeedbackSettingsGroup>();
                }
                return settingGroup;
            }
        }

        public bool ProvideFeedback
        {
            get
            {
                return SettingGroup.ProvideFeedback;
            }
            set
            {
                SettingGroup.ProvideFeedback = value;
            }
        }

        public bool PromptToProvideCustomerExperienceFeedback
        {
            get
            {
                return SettingGroup.PromptToProvideCustomerExperienceFeedback;
            }
            set
            {
                SettingGroup.PromptToProvideCustomerExperienceFeedback = value;
            }
        }

        public bool? ProvideFeedbackPolicy
        {
            get
            {
                try
                {
                    // The registry path comes from application configuration; without that setting
                    // no registry lookup happens and null is returned.
                    var aPolicyRegistryKey = ConfigurationManager.AppSettings["CheckForProvideCustomerExperienceFeedbackGroupPolicyRegistryKey"];
                    if (aPolicyRegistryKey != null)
                    {
                        using (var rkey = Registry.LocalMachine.OpenSubKey(aPolicyRegistryKey))
                        {
                            if (rkey != null)
                            {
                                var keyValue = rkey.GetValue("EnableCustomerExperienceFeedback");
                                // Only integer registry values count, so a string or missing value
                                // yields null. Any non-zero number, for example 1 or 2, gives
                                // true.
                                if (keyValue != null && keyValue is int)
                                {
                                    var val = (int)keyValue;
                                    return val == 0 ? false : true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Registry or configuration failures are logged as a warning instead of being
                    // thrown, and then fall through to null.
                    var log = GlobalServices.LoggingService.GetLogger(GetType().FullName);
                    log.Warn("Cannot determine the 'check for provide customer experience feedback' group policy.", ex);
                }
                // Null means no policy could be determined, which is distinct from an explicit
                // false.
                return null;
            }
        }

    }
}
