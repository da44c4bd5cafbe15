/*
 * Shows and saves the on/off state of each globally registered verifier. GetControl reads one
 * name/enabled pair per extension of the global verifier extension point. Each value comes from
 * that verifier's settings group in the bundle given as DataSource. Save reads the pairs back from
 * the control and writes each one, matched by extension name, to the group's "Enabled" setting.
 * ResetToDefaults resets those settings and reloads the control. Both use the control, so
 * GetControl must run first.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Verification.Api;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
    internal class GeneralVerificationSettingsPage : AbstractSettingsPage
    {
        private GeneralVerificationSettingsPageControl _control;

        /// <summary>
        /// Null when DataSource is not an ISettingsBundle; every settings read and write below goes
        /// through it.
        /// </summary>
        private ISettingsBundle SettingsBundle { get { return DataSource as ISettingsBundle; } }

        private IExtensionPoint GetVerifiersExtensionPoint()
        {
            return StudioPluginManager.PluginRegistry.GetExtensionPoint<GlobalVerifierAttribute>();
        }

        public override object GetControl()
        {
            // The control is built and filled once; later calls return the same instance with
            // whatever the user has changed since.
            if (_control == null)
            {
                _control = new GeneralVerificationSettingsPageControl();
                var extensionPoint = GetVerifiersExtensionPoint();
                _control.SetEnabledSettings(GetEnabledSettingsFromExtensionPoint(extensionPoint));
            }

            return _control;
        }

        public override void Save()
        {
            var enabledSettings = _control.GetEnabledSettings();
            var verifierExts = GetVerifiersExtensionPoint();
            if (verifierExts != null)
            {
                foreach (var ext in verifierExts.Extensions)
                {
                    // Each extension is matched to a pair by its attribute name. An extension with
                    // no matching pair gets null, which the apply step skips, so its setting stays
                    // as it was.
                    ApplyEnabledSettingToGlobalVerifier(GetEnabledSetting(ext.ExtensionAttribute.Name, enabledSettings), ext);
                }
            }
        }

        public override void ResetToDefaults()
        {
            var verifierExts = GetVerifiersExtensionPoint();
            if (verifierExts != null)
            {
                foreach (var ext in verifierExts.Extensions)
                {
                    ResetEnabledSettingsOnGlobalVerifier(ext);
                }
            }

            // Rereads the values just reset, so the control shows the defaults instead of the
            // user's unsaved choices.
            _control.SetEnabledSettings(GetEnabledSettingsFromExtensionPoint(verifierExts));
        }

        /// <summary>
        /// Returns one pair per extension, in extension order, or an empty list when the extension
        /// point is null.
        /// </summary>
        protected List<Pair<string, bool>> GetEnabledSettingsFromExtensionPoint(IExtensionPoint globalVerifiersExtensionPoint)
        {
            var result = new List<Pair<string, bool>>();
            if (globalVerifiersExtensionPoint != null)
            {
                foreach (var ext in globalVerifiersExtensionPoint.Extensions)
                {
                    var enabledSetting = GetEnabledSettingFromGlobalVerifier(ext);
                    result.Add(enabledSetting);
                }
            }

            return result;
        }

        protected void ApplyEnabledSettingToGlobalVerifier(Pair<string, bool> enabledSetting, IExtension ext)
        {
            if (enabledSetting != null)
            {
                var verifier = (ext.CreateInstance() as IGlobalVerifier);
                var verifierSettingsGroup = SettingsBundle.GetSettingsGroup(verifier.SettingsId);
                // The read passes true as its default, and the chosen checkbox state from the
                // pair's Second value overwrites it.
                verifierSettingsGroup.GetSetting<bool>("Enabled", true).Value = enabledSetting.Second;
            }
        }

        /// <summary>
        /// Scans the whole list with ordinal string equality. If several pairs share the name the
        /// last one wins, and null is returned when none match.
        /// </summary>
        protected Pair<string, bool> GetEnabledSetting(string name, List<Pair<string, bool>> enabledSettings)
        {
            Pair<string, bool> result = null;
            foreach (var enabledSetting in enabledSettings)
            {
                if (enabledSetting.First == name)
                {
                    result = enabledSetting;
                }
            }

            return result;
        }

        private Pair<string, bool> GetEnabledSettingFromGlobalVerifier(IExtension ext)
        {
            // A new verifier instance is created here just to read its SettingsId, which names the
            // group holding its Enabled flag.
            var verifier = (ext.CreateInstance() as IGlobalVerifier);
            var verifierSettingsGroup = SettingsBundle.GetSettingsGroup(verifier.SettingsId);
            return new Pair<string, bool>(ext.ExtensionAttribute.Name, verifierSettingsGroup.GetSetting<bool>("Enabled", true).Value);
        }

        private void ResetEnabledSettingsOnGlobalVerifier(IExtension ext)
        {
            var verifier = (ext.CreateInstance() as IGlobalVerifier);
            var verifierSettingsGroup = SettingsBundle.GetSettingsGroup(verifier.SettingsId);
            // Only the Enabled setting is reset; other settings in the verifier's group are left
            // as they are.
            verifierSettingsGroup.GetSetting<bool>("Enabled").Reset();
        }

        public override void Dispose()
        {
            // The control is disposed once and the field cleared, so a later GetControl would
            // build a fresh one.
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }
}
