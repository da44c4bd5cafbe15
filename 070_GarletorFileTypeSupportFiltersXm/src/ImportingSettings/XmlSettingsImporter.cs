/*
 * Builds imported XML filter settings from a sample file by running the base auto-generator over
 * it and gathering extra results along the way. Generate checks that the file exists, reads the
 * encoding from its XML declaration in a separate pass, then reopens the file and passes the
 * stream to the base Generate. During that walk, the overridden hooks record namespace mappings,
 * attribute metadata for each element name, inline status, and the first element's name as a
 * detection root. These results build up in fields that only the root flag resets, so repeated
 * calls on one instance add to the same collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
	public class XmlSettingsImporter : XmlSettingsAutoGenerator
	{
		private readonly FileTypeDetectionSettings _detectionSettings;
		private readonly IFileSystemService _fileSystemService;
		private readonly XmlSettingsImportMetadata _metadataSettings;
		private readonly NamespaceMappingCollector _namespaceMappingCollector;
		private readonly List<string> _warnings;
		private readonly IXmlNodeReaderFactory _xmlNodeReaderFactory;
		/// <summary>
		/// Generate sets this to true and the first HandleElement clears it, so each file
		/// contributes only one root name.
		/// </summary>
		private bool _isFirstEcounteredElement;
		private IParserRuleBuilder _ruleBuilder;

		public XmlSettingsImporter(IXmlNodeReaderFactory xmlNodeReaderFactory,
			IFileSystemService fileSystemService, NamespaceMappingCollector namespaceMappingCollector)
			: base(xmlNodeReaderFactory)
		{
			_fileSystemService = fileSystemService;
			_namespaceMappingCollector = namespaceMappingCollector;
			_warnings = new List<string>();
			_metadataSettings = new XmlSettingsImportMetadata();
			_detectionSettings = new FileTypeDetectionSettings();
			_xmlNodeReaderFactory = xmlNodeReaderFactory;
		}

		/// <summary>
		/// For a missing file, only the warnings list is returned and every other property keeps
		/// its default value.
		/// </summary>
		public GeneratedSettings Generate(string fileName, IParserRuleBuilder ruleBuilder)
		{
			if (!_fileSystemService.FileExists(fileName))
			{
				_warnings.Add(string.Format(ImporterErrorMessages.FileNotFound, fileName));
				return new GeneratedSettings {Warnings = _warnings};
			}

			// This must be assigned before parsing, because the base Generate calls back into
			// BuildXPathSelector, which uses it.
			_ruleBuilder = ruleBuilder;
			_isFirstEcounteredElement = true;

			var encoding = DetectEncoding(fileName);
			using (var stream = _fileSystemService.OpenRead(fileName))
			{
				XmlParserSettings settings = Generate(stream, encoding);
				return new GeneratedSettings
				{
					XmlParserRulesSettings = settings,
					NamespaceMappings = _namespaceMappingCollector.CollectedMappings,
					Metadata = _metadataSettings,
					DetectionSettings = _detectionSettings,
					Warnings = _warnings
				};
			}
		}

		/// <summary>
		/// Opens the file a second time just to read the first node. It falls back to the default
		/// encoding when that node is not an XML declaration, has no encoding attribute, or the
		/// lookup yields null.
		/// </summary>
		private Encoding DetectEncoding(string fileName)
		{
			Encoding encoding = null;
			using (var stream = _fileSystemService.OpenRead(fileName))
			{
				using (var reader = _xmlNodeReaderFactory.CreateReader(stream, EncodingConstants.DefaultEncoding, true))
				{
					XmlNode node = reader.Read();
					if (node.Type == XmlNodeType.XmlDeclaration)
					{
						encoding = ProcessXmlDeclaration((XmlDeclarationNode)node);
					}
				}
			}

			return encoding ?? EncodingConstants.DefaultEncoding;
		}

		private static Encoding ProcessXmlDeclaration(XmlDeclarationNode xmlNode)
		{
			AttributeNode encodingDeclaration = xmlNode.Attributes.FirstOrDefault(a => a.LocalName == "encoding");
			return encodingDeclaration?.Value.GetSupportedEncoding();
		}

		protected override void HandleElement(ElementNode elementNode)
		{
			// The base class processes the element first, and then this importer records its own
			// data for it.
			base.HandleElement(elementNode);

			_namespaceMappingCollector.UpdateNamespaceMapping(elementNode);
			ExtractMetadata(elementNode);
			ConsiderFirstEcounteredElementAsRoot(elementNode);
		}

		private void ConsiderFirstEcounteredElementAsRoot(ElementNode elementNode)
		{
			if (!_isFirstEcounteredElement)
			{
				return;
			}

			_isFirstEcounteredElement = false;
			_detectionSettings.RootElementNames.Add(elementNode.LocalName);
		}

		private void ExtractMetadata(ElementNode elementNode)
		{
			string localName = elementNode.LocalName;
			// Metadata is keyed by local name only, so same-named elements from different
			// namespaces share one entry and their attribute names are merged. A new entry starts
			// with inline status "no".
			if (_metadataSettings.Elements.All(m => m.Name != localName))
			{
				// no meta for this element yet
				var elementMeta = new ElementImportMetadata(localName, "no", String.Empty);
				StoreAttributesOnMeta(elementMeta, elementNode);
				_metadataSettings.Elements.Add(elementMeta);
			}
			else
			{
				// at this point the element name should exist already on importMetadata
				ElementImportMetadata elementMeta = _metadataSettings.Elements.First(m => m.Name == localName);
				StoreAttributesOnMeta(elementMeta, elementNode);
			}
		}


		/// <summary>
		/// After the base rule update, an inline rule also marks the matching metadata entry as
		/// inline. If no entry has that name, nothing is changed.
		/// </summary>
		protected override void UpdateElementsWithInlineParents(ElementRule elementRule)
		{
			base.UpdateElementsWithInlineParents(elementRule);

			if (elementRule.IsInline)
			{
				UpdateInlineStatusOnMetadata(elementRule.Element.LocalName);
			}
		}

		private void UpdateInlineStatusOnMetadata(string elementLocalName)
		{
			ElementImportMetadata elementMeta = _metadataSettings.Elements.FirstOrDefault(e => e.Name == elementLocalName);
			if (elementMeta == null)
			{
				return;
			}

			elementMeta.IsInline = "yes";
		}

		private void StoreAttributesOnMeta(ElementImportMetadata metadata, ElementNode elementNode)
		{
			foreach (AttributeNode attribute in elementNode.Attributes)
			{
				// Skips both default namespace declarations (xmlns) and prefixed ones (xmlns:p),
				// so they never appear as element attributes in the metadata.
				if (attribute.Name == "xmlns" || attribute.Prefix == "xmlns")
				{	// we don't wont namespace decalratios....
					continue;
				}

				// Keeps each attribute name once per element, in the order it was first seen.
				if (!metadata.AttributeNames.Contains(attribute.LocalName))
				{
					metadata.AttributeNames.Add(attribute.LocalName);
				}
			}
		}

		/// <summary>
		/// Prefixes the local name with the prefix of the first collected namespace whose URI
		/// matches. For example, "item" in a URI mapped to "x" becomes "x:item" before the rule
		/// builder turns it into an XPath, and an unmatched URI leaves the bare name.
		/// </summary>
		protected override string BuildXPathSelector(string localName, string nsUri)
		{
			var selector = localName;
			XmlNamespace xmlNamespace = _namespaceMappingCollector.CollectedMappings.Namespaces.FirstOrDefault(ns => ns.Uri == nsUri);
			if (xmlNamespace != null)
			{
				selector = xmlNamespace.Prefix + ":" + selector;
			}
			return _ruleBuilder.BuildXPathSelector(selector);
		}
	}
}
