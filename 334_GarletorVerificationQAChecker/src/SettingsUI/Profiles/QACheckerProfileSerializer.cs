using System.Xml;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Verification;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Verification.QAChecker.Settings.Conversion;

namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
    /// <summary>
    /// Writes the QA checker's settings group of a settings bundle to a profile file (a settings bundle that holds that
    /// group alone) and reads one back into the bundle in place of its QA checker settings. A profile of the 2009
    /// format is converted on the way in; a file with no QA checker settings is refused.
    /// </summary>
    public class QACheckerProfileSerializer : IVerificationSettingsSerializer
    {
        private const string SettingsGroupName2009SP3 = "QASettings";

        private ISettingsBundle _settingsContext;

        public void SetContext(ISettingsBundle settingsContext)
        {
            _settingsContext = settingsContext;
        }

        public void Export(string toSettingsFile)
        {
            var profile = SettingsUtil.CreateSettingsBundle(null);
            profile.GetSettingsGroup(SettingsConstants.QASettingsGroupId).ImportSettings(_settingsContext.GetSettingsGroup(SettingsConstants.QASettingsGroupId));
            using (var writer = XmlWriter.Create(toSettingsFile, new XmlWriterSettings { Indent = true }))
            {
                SettingsUtil.SerializeSettingsBundle(writer, profile);
            }
        }

        /// <exception cref="WrongSettingsFileException">The file holds no QA checker settings.</exception>
        public void Import(string fromSettingsFile)
        {
            ISettingsBundle profile;
            try
            {
                using (var reader = XmlReader.Create(fromSettingsFile))
                {
                    profile = SettingsUtil.DeserializeSettingsBundle(reader, null);
                }
            }
            catch (XmlException exception)
            {
                throw new WrongSettingsFileException(exception.Message);
            }
            QASettingsConverter.Convert2009Sp3To2011(profile);
            if (!profile.ContainsSettingsGroup(SettingsConstants.QASettingsGroupId) && !profile.ContainsSettingsGroup(SettingsGroupName2009SP3))
            {
                throw new WrongSettingsFileException(Properties.Resources.Import_WrongFile);
            }
            var settingsGroup = _settingsContext.GetSettingsGroup(SettingsConstants.QASettingsGroupId);
            settingsGroup.Reset();
            settingsGroup.ImportSettings(profile.GetSettingsGroup(SettingsConstants.QASettingsGroupId));
        }
    }
}
