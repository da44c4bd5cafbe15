/*
 * Runs XML verification during file detection, using settings read from a settings group. The
 * constructor creates the settings object. Initialize overlays values from the group and builds
 * the verifier. Verify runs it only when detection-time validation is on. HasErrors reports the
 * outcome after a run.
 */
using NativeApi = Garletor.FileTypeSupport.Framework.NativeApi;
using IntegrationApi = Garletor.FileTypeSupport.Framework.IntegrationApi;
using BilingualApi = Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Core.PluginFramework;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlFileSnifferVerifier
    {
        XmlVerifierImpl _VerifierImpl;
        NativeApi.INativeTextLocationMessageReporter _MessageReporter;
        protected FilterSettings.VerificationSettings VerificationSettings {
            get { return _VerificationSettings;}
            set { _VerificationSettings = value; } 
        }
       
        ISettingsGroup _settingsGroup;

        FilterSettings.VerificationSettings _VerificationSettings = new FilterSettings.VerificationSettings();

        /// <summary>
        /// The settings come from a virtual factory, so a subclass can supply its own settings
        /// type. This replaces the object made by the field initializer.
        /// </summary>
        public XmlFileSnifferVerifier()
        {
            _VerificationSettings = GetVerificationSettingsObject();
        }

        /// <summary>
        /// Settings must be populated before the verifier is built, since the verifier receives the
        /// settings object when it is created.
        /// </summary>
        public void Initialize(NativeApi.INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            _settingsGroup = settingsGroup;
            OverrideSettings();
            _VerifierImpl = new XmlVerifierImpl(_VerificationSettings);
            _VerifierImpl.ReportNoDTDOrSchema = _VerificationSettings.ReportWarningIfNoDTDOrSchemaFound;
            _MessageReporter = messageReporter;
        }
        
        public void Verify(string fileName)
        {
            // This does nothing if Initialize has not run or validation during detection is
            // disabled. The reporter is attached again on each call.
            if (_VerificationSettings != null && _VerificationSettings.ValidateDuringFileDetection && _VerifierImpl != null)
            {
                _VerifierImpl.InitializeMessageReporter(_MessageReporter);
                _VerifierImpl.Verify(fileName, fileName);
            }

        }
        private void OverrideSettings()
        {
            // Without a group the default settings stay in force.
            if(_settingsGroup == null)
            {
                return;
            }
            _VerificationSettings.PopulateFromSettingsBundle(_settingsGroup.SettingsBundle, _settingsGroup.Id);
        }

        /// <summary>
        /// Errors count only when warnings are treated as parse errors. For example, ErrorCount 3
        /// with that flag off still gives false.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                if (_VerifierImpl != null)
                {                   
                    if (_VerifierImpl.ErrorCount > 0 && _VerificationSettings.TreatAllWarningsAsParseErrors)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        protected virtual FilterSettings.VerificationSettings GetVerificationSettingsObject()
        {
            return new FilterSettings.VerificationSettings();
        }

    }
}
