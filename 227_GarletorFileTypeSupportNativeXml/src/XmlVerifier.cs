/*
 * Connects the native file verifier interfaces to XmlVerifierImpl. The framework hands in the file
 * conversion properties (through GetProposedOutputFileInfo or the property), the output file
 * properties (through SetOutputProperties) and a message reporter. Verify then validates the
 * translated output file, using the original file's path to find schema references. All three
 * values must be set before Verify, which dereferences them without checks.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    internal class XmlVerifier : INativeFileVerifier, INativeOutputSettingsAware
    {
        private VerificationSettings _VerificationSettings;
        private XmlVerifierImpl _VerifierImpl;
        private INativeTextLocationMessageReporter _NativeTextLocationMessageReporter;
        private IPersistentFileConversionProperties _PersistentfileProperties;
        private INativeOutputFileProperties _outputFileProperties;

        private VerificationSettings VerificationSettings
        {
            set { _VerificationSettings = value; }
            get{ return _VerificationSettings;}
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

        public XmlVerifier()
        {            
        }

        #region IVerifier Members
        public INativeTextLocationMessageReporter MessageReporter
        {
            get { return _NativeTextLocationMessageReporter; }
            set { _NativeTextLocationMessageReporter = value; }
        }

        /// <summary>
        /// Does nothing unless ValidateDuringTranslation is on. Otherwise it builds a new
        /// XmlVerifierImpl on each call, so the error count starts from zero every time.
        /// </summary>
        public void Verify()
        {
            if (_VerificationSettings.ValidateDuringTranslation)
            {
                _VerifierImpl = new XmlVerifierImpl(_VerificationSettings);
                _VerifierImpl.InitializeMessageReporter(_NativeTextLocationMessageReporter);
                // We verify the output file ( viz.. the translated xml) against the original xml's schema reference information
                _VerifierImpl.Verify(_outputFileProperties.OutputFilePath, _PersistentfileProperties.OriginalFilePath);
            }
        }
        #endregion

		#region IOutputFileInfoProvider Members
		/// <summary>
		/// Only the conversion properties are kept; the proposed output info is not read.
		/// </summary>
		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties,
			IOutputFileInfo proposedFileInfo)
		{
            _PersistentfileProperties = fileProperties;
		}
		#endregion

		#region IOutputSettingsAware Members

		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
            _outputFileProperties = properties;    
		}

		#endregion
    }
}
