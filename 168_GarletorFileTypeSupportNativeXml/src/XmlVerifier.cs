/*
 * Checks a generated XML output file against its original when Verify runs, by handing both paths
 * to XmlVerifierImpl together with the current verification settings and message reporter. Those
 * inputs arrive separately: the output path through SetOutputProperties or OutputFileProperties,
 * the original path through GetProposedOutputFileInfo or PersistentfileProperties, the reporter
 * through MessageReporter, and the settings through InitializeSettings. All must be in place
 * before Verify when ValidateDuringTranslation is on.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlVerifier : INativeFileVerifier, INativeOutputSettingsAware, INativeContentCycleAware, ISettingsAware
    {
        private XmlVerifierImpl _VerifierImpl;
        private INativeTextLocationMessageReporter _NativeTextLocationMessageReporter;
        private IPersistentFileConversionProperties _PersistentfileProperties;
        private VerificationSettings _VerificationSettings = new VerificationSettings();

        public VerificationSettings VerificationSettings
        {
            get { return _VerificationSettings; }
            set { _VerificationSettings = value; }
        }

        public IPersistentFileConversionProperties PersistentfileProperties
        {
            get { return _PersistentfileProperties; }
            set { _PersistentfileProperties = value; }
        }

        public INativeOutputFileProperties OutputFileProperties
        {
            get { return _outputFileProperties; }
            set { _outputFileProperties = value; }
        }

        /// <summary>
        /// Initial data loaded from the VerificationSettings object
        /// </summary>
        public XmlVerifier()
        {
            // The field initializer's object is replaced by whatever the virtual
            // GetVerificationSettingsObject returns; an override runs before a derived class's
            // constructor body, so it cannot rely on fields set there.
            _VerificationSettings = GetVerificationSettingsObject();
        }

        public INativeTextLocationMessageReporter MessageReporter
		{
			get
			{
				return _NativeTextLocationMessageReporter;
			}
			set
			{
				_NativeTextLocationMessageReporter = value;
			}
		}

		/// <summary>
		/// A new XmlVerifierImpl is built on each call, so settings changed between calls take
		/// effect; when ValidateDuringTranslation is off nothing is checked.
		/// </summary>
		public void Verify()
		{
		    if (_VerificationSettings.ValidateDuringTranslation)
		    {
		        _VerifierImpl = new XmlVerifierImpl(_VerificationSettings);
		        _VerifierImpl.InitializeMessageReporter(_NativeTextLocationMessageReporter);
		        _VerifierImpl.Verify(_outputFileProperties.OutputFilePath, _PersistentfileProperties.OriginalFilePath);
		    }
		}

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
			// Only the persistent properties are kept, as the source of the original file path;
			// the proposed output info is not used.
			_PersistentfileProperties = fileProperties;
		}
		INativeOutputFileProperties _outputFileProperties;
		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
			// Dependency injection
			_outputFileProperties = properties;
		}

        #region INativeContentCycleAware Members

        public void EndOfInput()
        {
        }

        public void SetFileProperties(IFileProperties properties)
        {
        }

        public void StartOfInput()
        {
        }

        #endregion

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // A null bundle, or one without a group for configurationId, leaves the current
            // settings, defaults included, in place.
            if (settingsBundle == null || !settingsBundle.ContainsSettingsGroup(configurationId))
                return;

            _VerificationSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        /// <summary>
        /// Subclasses may override this to supply their own settings object.
        /// </summary>
        protected virtual VerificationSettings GetVerificationSettingsObject()
        {
            return new VerificationSettings();
        }
	}
}
