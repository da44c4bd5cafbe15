/*
 * Runs XML validation during file detection through a wrapped XmlValidatorImplementation.
 * Initialize stores the reporter and passes a wrapped copy to the inner validator. It then builds
 * the settings and fills them from the settings group when one is given. Verify validates only
 * when those settings enable validation during detection, and it reports any exception as an
 * error.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Core.Settings;
using System;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
    /// <summary>
    /// Implementation of Xml validator for use by sniffer.
    /// </summary>
    public class XmlFileSnifferValidator
    {
        private readonly XmlValidatorImplementation _xmlValidator;
        private ValidationSettings _validationSettings;
        private INativeTextLocationMessageReporter _messageReporter;

        /// <summary>
        /// True only when the inner validator found errors and the settings treat all warnings as
        /// parse errors.
        /// </summary>
        public bool HasErrors => _xmlValidator.HasErrors && _validationSettings.TreatAllWarningsAsParseErrors;

        public XmlFileSnifferValidator(XmlValidatorImplementation xmlValidator)
        {
            _xmlValidator = xmlValidator;
        }
      
        public void Verify(string nativeFilePath)
        {
            // Before Initialize, the settings are null, so Verify does nothing.
            if (_validationSettings == null || !_validationSettings.ValidateDuringFileDetection)
            {
                return;
            }

            try
            {
                _xmlValidator.Verify(nativeFilePath, _validationSettings);
            }
            catch (Exception ex)
            {
                // An exception is turned into a reported error and does not propagate, and no
                // location arguments are passed.
                _messageReporter.ReportMessage(this, "XML Validator", ErrorLevel.Error, ex.Message,
                    null, null);
            }
        }

        public void Initialize(Encoding firstEncoding, ISettingsGroup settingsGroup, 
            INativeTextLocationMessageReporter messageReporter, string nativeFilePath)
        {
            _messageReporter = messageReporter;
            var wrappedReporter = new TextLocationMessageReporter(_messageReporter);
            _xmlValidator.Initialize(firstEncoding, wrappedReporter, nativeFilePath);
            _validationSettings = InitializeSettings();
            // Without a settings group, the defaults from InitializeSettings stay in use.
            if (settingsGroup != null)
            {
                _validationSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, settingsGroup.Id);
            }
        }

        /// <summary>
        /// Overridable hook for subclasses to supply their own settings object, which Initialize
        /// then populates.
        /// </summary>
        protected virtual ValidationSettings InitializeSettings()
        {
            return new ValidationSettings();
        }
    }
}
