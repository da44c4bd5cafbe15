/*
 * Sniffs any XML file for the generic XML file type. It first marks the file as supported. It then
 * runs the base class's sniffing and XML validation, which both work on the same SniffInfo object.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	public class GenericXmlFileSniffer : XmlFileSniffer
	{
		public GenericXmlFileSniffer(IFileSystemService fileSystemService, IXmlNodeReaderFactory xmlNodeReaderFactory, IXPathNodeSelectorFactory xPathNodeSelectorFactory, IFileEncodingService fileEncodingService, XmlFileSnifferValidator xmlValidator)
			: base(fileSystemService, xmlNodeReaderFactory, xPathNodeSelectorFactory, fileEncodingService, xmlValidator)
		{
		}

		/// <summary>
		/// Handed to the base class as this sniffer's file type definition id.
		/// </summary>
		protected override string FileTypeDefinitionId
		{
			get
			{
				return "XML: Any v 2.0.0.0";
			}
		}

		public override SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			// Starts out supported; both base calls below receive this same object and may change
			// it.
			SniffInfo sniffInfo = new SniffInfo
			{
				IsSupported = true
			};
            Sniff(nativeFilePath, settingsGroup, sniffInfo, suggestedCodepage, messageReporter);

            // Validation runs only after sniffing has filled in the SniffInfo.
            ValidateXmlFile(nativeFilePath, sniffInfo, settingsGroup, messageReporter);

            return sniffInfo;
		}
	}
}
