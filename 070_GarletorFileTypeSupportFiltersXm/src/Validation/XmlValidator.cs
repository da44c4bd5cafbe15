using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Integration;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	/// <summary>
	/// The native verifier of the XML file types: validates the target file the writer wrote, with
	/// the schemas of the source (or of the settings); a message's place in the target can be
	/// traced back to the paragraph the writer wrote there.
	/// </summary>
	public class XmlValidator : INativeFileVerifier, INativeOutputSettingsAware, ISettingsAware, INativeTextLocationInfoProvider
	{
		private readonly XmlValidatorImplementation _xmlValidatorImplementation;
		private readonly EncodingProvider _encodingProvider;
		private readonly NativeMessageLocationProvider _nativeMessageLocationProvider;
		private readonly ValidationSettings _validationSettings;
		private INativeOutputFileProperties _outputFileProperties;
		private IPersistentFileConversionProperties _fileProperties;

		public XmlValidator(XmlValidatorImplementation xmlValidatorImplementation, EncodingProvider encodingProvider,
			NativeMessageLocationProvider nativeMessageLocationProvider)
		{
			_xmlValidatorImplementation = xmlValidatorImplementation;
			_encodingProvider = encodingProvider;
			_nativeMessageLocationProvider = nativeMessageLocationProvider;
			_validationSettings = InitializeValidationSettings();
		}

		public INativeTextLocationMessageReporter MessageReporter { get; set; }

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			_validationSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
		}

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
			_fileProperties = fileProperties;
		}

		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
			_outputFileProperties = properties;
		}

		public void Verify()
		{
			if (_outputFileProperties == null || string.IsNullOrEmpty(_outputFileProperties.OutputFilePath))
			{
				return;
			}
			// The encoding the writer wrote the target in; without the file's properties, the one the
			// target declares.
			var encoding = _fileProperties != null
				? _encodingProvider.GetTargetEncoding(_outputFileProperties, _fileProperties, new XmlWriterSettings())
				: null;
			var sourceFilePath = _fileProperties?.OriginalFilePath;
			_xmlValidatorImplementation.Initialize(encoding, new TextLocationMessageReporter(MessageReporter), sourceFilePath);
			_xmlValidatorImplementation.Verify(_outputFileProperties.OutputFilePath, _validationSettings);
		}

		public LocationInfo GetLocationInfo(NativeTextLocation nativeLocation)
		{
			return _nativeMessageLocationProvider.GetLocationInfo(nativeLocation);
		}

		protected virtual ValidationSettings InitializeValidationSettings()
		{
			return new ValidationSettings();
		}
	}
}
