/*
 * Decides whether a file belongs to an XML file type. First it detects the encoding, line break
 * type and UTF-8 BOM, and stores the last two as metadata. It then reads the whole file through an
 * entity-marking stream, collecting the root element, DOCTYPE name, namespace declarations and
 * schema locations, and compares them with the detection settings. If XPaths are configured, it
 * rewinds and requires at least one of them to find a node. Only a file still supported after that
 * is run through the validator, whose errors also reject it. Malformed XML is reported with its
 * line and position instead of being thrown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Validation;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	/// <summary>
	/// Tells whether a file is of an XML file type: well-formed XML whose root element, declared
	/// namespaces, DOCTYPE name, schema locations and XPath checks match the type's detection
	/// settings (a setting left empty does not constrain). It also finds the file's encoding, its
	/// line breaks and whether it has a UTF-8 byte-order mark.
	/// </summary>
	public abstract class XmlFileSniffer : INativeFileSniffer
	{
		/// <summary>
		/// The value of any root attribute in this namespace is collected as a schema location, not
		/// only schemaLocation itself.
		/// </summary>
		private const string SchemaInstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";

		private readonly IFileSystemService _fileSystemService;
		private readonly IXmlNodeReaderFactory _xmlNodeReaderFactory;
		private readonly IXPathNodeSelectorFactory _xPathNodeSelectorFactory;
		private readonly IFileEncodingService _fileEncodingService;
		/// <summary>
		/// Initialized again in each ValidateXmlFile call before Verify, so its errors are read for
		/// the current file.
		/// </summary>
		private readonly XmlFileSnifferValidator _xmlValidator;

		protected XmlFileSniffer(IFileSystemService fileSystemService, IXmlNodeReaderFactory xmlNodeReaderFactory,
			IXPathNodeSelectorFactory xPathNodeSelectorFactory, IFileEncodingService fileEncodingService, XmlFileSnifferValidator xmlValidator)
		{
			_fileSystemService = fileSystemService;
			_xmlNodeReaderFactory = xmlNodeReaderFactory;
			_xPathNodeSelectorFactory = xPathNodeSelectorFactory;
			_fileEncodingService = fileEncodingService;
			_xmlValidator = xmlValidator;
		}

		/// <summary>
		/// The file type the sniffer detects, as its messages name it.
		/// </summary>
		protected abstract string FileTypeDefinitionId { get; }

		/// <summary>
		/// Populated from the settings group when one is given; an override can supply a derived
		/// settings type.
		/// </summary>
		protected virtual FileTypeDetectionSettings InstantiateDetectionSettings()
		{
			return new FileTypeDetectionSettings();
		}

		public virtual SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage,
			INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			// Starts as supported; each later step can only clear it.
			var sniffInfo = new SniffInfo { IsSupported = true };
			Sniff(nativeFilePath, settingsGroup, sniffInfo, suggestedCodepage, messageReporter);
			// Validation runs only for a file that passed detection.
			if (sniffInfo.IsSupported)
			{
				ValidateXmlFile(nativeFilePath, sniffInfo, settingsGroup, messageReporter);
			}
			return sniffInfo;
		}

		/// <summary>
		/// Fills in the encoding and clears IsSupported when the file is not XML or does not match
		/// the detection settings.
		/// </summary>
		protected void Sniff(string nativeFilePath, ISettingsGroup settingsGroup, SniffInfo sniffInfo, Codepage suggestedCodepage,
			INativeTextLocationMessageReporter messageReporter)
		{
			// A missing file is rejected before any encoding is detected, so DetectedEncoding
			// stays unset.
			if (!_fileSystemService.FileExists(nativeFilePath))
			{
				sniffInfo.IsSupported = false;
				return;
			}

			// Only a valid, supported suggested codepage is passed as a hint; otherwise detection
			// gets null.
			var suggestedEncoding = suggestedCodepage != null && suggestedCodepage.IsValidAndSupported() ? suggestedCodepage.Encoding : null;
			sniffInfo.DetectedEncoding = _fileEncodingService.Detect(nativeFilePath, suggestedEncoding, out var lineBreakType, out var hasUtf8Bom);
			// The flag is stored as bool.ToString text, "True" or "False".
			sniffInfo.SetMetaData("HasUtf8Bom", hasUtf8Bom.ToString());
			sniffInfo.SetMetaData("LineBreakType", lineBreakType);

			var detectionSettings = InstantiateDetectionSettings();
			if (settingsGroup != null)
			{
				// Without a settings group the defaults stand.
				detectionSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, settingsGroup.Id);
			}

			// The first detected encoding is used for both reading passes.
			var encoding = sniffInfo.DetectedEncoding.First.Encoding;
			try
			{
				using (var inputStream = _fileSystemService.OpenRead(nativeFilePath))
				using (var markedStream = new EntityMarkerStreamConverter().ConvertToMarkedStream(inputStream, encoding))
				{
					// Reads to the end of the document, so malformed XML throws the XmlException
					// caught below before any setting is compared.
					var documentStart = ReadDocumentStart(markedStream, encoding);
					if (!Matches(detectionSettings, documentStart))
					{
						sniffInfo.IsSupported = false;
						return;
					}
					if (detectionSettings.XPaths.Any())
					{
						// The first pass left the stream at its end, so it is rewound before the
						// selector reads it, and the root's namespace declarations are passed on.
						markedStream.Seek(0, System.IO.SeekOrigin.Begin);
						using (var selector = _xPathNodeSelectorFactory.CreateNodeSelector(markedStream, encoding, documentStart.Namespaces))
						{
							// Any single XPath that finds a node is enough. With two XPaths where
							// only the second matches, the file is still supported.
							sniffInfo.IsSupported = detectionSettings.XPaths.Any(selector.HasNode);
						}
					}
				}
			}
			catch (System.Xml.XmlException exception)
			{
				// The error is not rethrown, and the reporter is optional.
				sniffInfo.IsSupported = false;
				messageReporter?.ReportMessage(this, FileTypeDefinitionId, ErrorLevel.Error, exception.Message,
					new NativeTextLocation(exception.LineNumber, exception.LinePosition), null);
			}
		}

		/// <summary>
		/// With the validation settings asking for it, a file that does not validate is not
		/// supported.
		/// </summary>
		protected void ValidateXmlFile(string nativeFilePath, SniffInfo sniffInfo, ISettingsGroup settingsGroup,
			INativeTextLocationMessageReporter messageReporter)
		{
			// If the detected encoding is invalid or unsupported, validation falls back to the
			// default encoding.
			var encoding = sniffInfo.DetectedEncoding.First.IsValidAndSupported() ? sniffInfo.DetectedEncoding.First.Encoding : EncodingConstants.DefaultEncoding;
			_xmlValidator.Initialize(encoding, settingsGroup, messageReporter, nativeFilePath);
			_xmlValidator.Verify(nativeFilePath);
			// This can only reject the file; it never makes it supported again.
			if (_xmlValidator.HasErrors)
			{
				sniffInfo.IsSupported = false;
			}
		}

		/// <summary>
		/// Each configured list constrains only when it is non-empty, and every non-empty list must
		/// be satisfied. For example, with only RootElementNames set to "book", any well-formed
		/// file whose root's local name is "book" matches.
		/// </summary>
		private static bool Matches(FileTypeDetectionSettings settings, DocumentStart documentStart)
		{
			// A document with no element at all never matches.
			if (documentStart.RootElement == null)
			{
				return false;
			}
			// Compares local names, so a root written "x:book" matches "book".
			if (settings.RootElementNames.Any() && !settings.RootElementNames.Contains(documentStart.RootElement.LocalName))
			{
				return false;
			}
			// At least one configured URI must equal, exactly, a URI declared on the root.
			if (settings.Namespaces.Any() && !settings.Namespaces.Any(ns => documentStart.Namespaces.Any(declared => declared.Uri == ns)))
			{
				return false;
			}
			// A document without a DOCTYPE has a null name, so it fails here whenever DOCTYPE
			// names are configured.
			if (settings.DocTypeNames.Any() && !settings.DocTypeNames.Contains(documentStart.DocTypeName))
			{
				return false;
			}
			// A substring test: a configured "book.xsd" matches a found value "urn:books
			// book.xsd".
			return !settings.SchemaLocations.Any() || settings.SchemaLocations.Any(location => documentStart.SchemaLocations.Any(found => found.Contains(location)));
		}

		/// <summary>
		/// Reads the whole document, so that a file that is not well formed throws: its DOCTYPE
		/// name, the root element, the namespaces and schema locations the root declares.
		/// </summary>
		private DocumentStart ReadDocumentStart(System.IO.Stream markedStream, Encoding encoding)
		{
			var documentStart = new DocumentStart();
			using (var reader = _xmlNodeReaderFactory.CreateReader(markedStream, encoding, true))
			{
				XmlNode node;
				// Reads until the reader returns null, that is, the whole document.
				while ((node = reader.Read()) != null)
				{
					if (node is DocumentTypeNode documentType)
					{
						// If more than one DOCTYPE node appears, the last one read wins.
						documentStart.DocTypeName = documentType.Name;
					}
					else if (node is ElementNode element && documentStart.RootElement == null)
					{
						// Only the first element becomes the root; later elements are read but
						// ignored.
						documentStart.RootElement = element;
						foreach (var attribute in element.Attributes)
						{
							if (attribute.Prefix == "xmlns" || attribute.Name == "xmlns")
							{
								// A prefixed declaration such as xmlns:x="urn:a" is recorded under
								// prefix "x"; the default declaration gets string.Empty as its
								// prefix.
								documentStart.Namespaces.Add(new XmlNamespace(attribute.Prefix == "xmlns" ? attribute.LocalName : string.Empty, attribute.Value));
							}
							else if (attribute.Namespace == SchemaInstanceNamespace)
							{
								documentStart.SchemaLocations.Add(attribute.Value);
							}
						}
					}
				}
			}
			return documentStart;
		}

		/// <summary>
		/// Holds what the first pass gathered. The lists start empty, so Matches can query them
		/// without null checks.
		/// </summary>
		private class DocumentStart
		{
			public ElementNode RootElement { get; set; }

			public string DocTypeName { get; set; }

			public List<XmlNamespace> Namespaces { get; } = new List<XmlNamespace>();

			public List<string> SchemaLocations { get; } = new List<string>();
		}
	}
}
