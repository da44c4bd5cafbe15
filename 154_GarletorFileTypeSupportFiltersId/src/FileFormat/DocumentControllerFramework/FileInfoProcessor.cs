/*
 * Transforms a file-info resource with rules of the stored type. The resource's ReadFromDesignmap
 * flag picks the input: an XML string when set, or the metadata.xml file under the extracted
 * archive when not. Initialize must run first and always leaves the visitor null.
 * GenerateFileInfoXML differs from ProcessFileInfoXML in its string branch: it starts from the
 * resource's current FileInfoXml and writes the transformed result back to it.
 */
using System;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
	internal class FileInfoProcessor
	{
		private IFilterFactory _Factory;
		private IVisitor _Visitor;
		private FileInfo _FileInfo;
        private SettingsCollection _settings;
        private RuleFileType _RuleType;
        private String FilePath;
        private string xml;
        private bool _ReadFromDesignmap;
        private String _FileInfoXml;

		public void ProcessFileInfoXML() {
                CDataProcessor dataProcessor =
                    (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
                dataProcessor.Initialize(_Factory,
                                        _FileInfo, _Visitor, _settings);
                if (_ReadFromDesignmap)
                {
                    TransformationCaller.TransformString(_Factory,
                        _FileInfo.GetType().Name,
                        _RuleType,
                        _FileInfoXml, dataProcessor);
                }
                else
                {
                    TransformationCaller.Transform(_Factory,
                        _FileInfo.GetType().Name,
                        _RuleType,
                        FilePath, dataProcessor);
                }			
		}
        public void GenerateFileInfoXML()
        {
            CDataProcessor dataProcessor =
                (CDataProcessor)_Factory.GetInstanceByName("CDataProcessor");
            dataProcessor.Initialize(_Factory,
                                    _FileInfo, _Visitor, _settings);
            xml = _FileInfo.FileInfoXml;
                // In the file branch the xml read above is not used, and FileInfoXml stays as it
                // was.
                if (_ReadFromDesignmap)
                {
                    xml = TransformationCaller.TransformString(_Factory,
                        _FileInfo.GetType().Name,
                        _RuleType,
                        xml, dataProcessor);
                    // Removes only this exact UTF-8 declaration. A result of <?xml version="1.0"
                    // encoding="utf-8"?><a/> is stored as <a/>, while a declaration with other
                    // spacing or casing stays in place.
                    _FileInfo.FileInfoXml = xml.Replace(XmlHeader, String.Empty);
                }
                else
                {
                    TransformationCaller.Transform(_Factory,
                        _FileInfo.GetType().Name,
                        _RuleType,
                        FilePath, dataProcessor);
                }
        }

        private const string XmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

		public void Initialize( IFilterFactory factory, SettingsCollection settings, FileInfo fileInfo, String fileInfoXML, String ExtractedArchivePath, RuleFileType ruleFileType )
		{
			_Factory = factory;
			_settings = settings;
			_FileInfo = fileInfo;
            _FileInfoXml = fileInfoXML;
			// For an extracted path of out this yields out//META-INF//metadata.xml, which is used
			// only when ReadFromDesignmap is false.
			FilePath = ExtractedArchivePath + "//META-INF//metadata.xml";
			_Visitor = null;
			_RuleType = ruleFileType;
            // The flag is copied once here, so later changes to it on fileInfo do not change which
            // branch runs.
            _ReadFromDesignmap = fileInfo.ReadFromDesignmap;
		}
	}
}
