/*
 * Builds XML filter settings from a DTD file: the text is read through the file-system service,
 * parsed into DtdNode entries, and each node is handled in DTD order. Entity nodes become
 * single-character mappings in the General entity set. Element nodes become translate rules, plus
 * within-text rules when an ancestor allows #PCDATA, and per-element import metadata. The first
 * element also gives the root name used for file-type detection. Everything collects in the
 * instance fields, which ExtractSettings returns as one GeneratedSettings, and Generate must set
 * the rule builder before extraction because every selector comes from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
    public class DtdSettingsImporter
    {
        private readonly IFileSystemService _fileSystemService;
        private readonly List<string> _warnings;
        private readonly DtdParser _dtdParser;

        private readonly XmlParserSettings _xmlRules;

        private readonly XmlSettingsImportMetadata _importMetadata;

        private readonly FileTypeDetectionSettings _detectionSettings;

        /// <summary>
        /// Starts with the default entity sets, so DTD entities already present there are not added
        /// again; new ones go into the General set.
        /// </summary>
        private readonly UniqueEntitySettings _entitySettings;

        private ElementTypeRuleBuilder _ruleBuilder;

        public DtdSettingsImporter(IFileSystemService fileSystemService)
        {
            _fileSystemService = fileSystemService;
            _dtdParser = new DtdParser();
            _warnings = new List<string>();
            _xmlRules = new XmlParserSettings();
            _importMetadata = new XmlSettingsImportMetadata();
            _detectionSettings = new FileTypeDetectionSettings();
            _entitySettings = new UniqueEntitySettings();
            _entitySettings.PopulateDefaultEntitySets();
        }

        public GeneratedSettings Generate(string fileName, ElementTypeRuleBuilder ruleBuilder)
        {
            // A missing file ends the import early: the result carries only the warning, and every
            // other setting is the empty default from the GeneratedSettings constructor.
            if (!_fileSystemService.FileExists(fileName))
            {
                _warnings.Add(string.Format(ImporterErrorMessages.FileNotFound, fileName));
                return new GeneratedSettings { Warnings = _warnings };
            }

            _ruleBuilder = ruleBuilder;
            var dtdNodes = ReadDtdNodes(fileName);

            return ExtractSettings(dtdNodes);
        }

        private GeneratedSettings ExtractSettings(List<DtdNode> dtdNodes)
        {
            var first = true;
            foreach (var dtdNode in dtdNodes)
            {
                switch (dtdNode.Type)
                {
                    case DtdNodeType.Entity:
                        SaveEntityMapping(dtdNode);
                        break;
                    case DtdNodeType.Element:
                        // The order matters: StoreMetadata reads the within-text rules through
                        // HasInlineRule, so CreateParserRule must run first or every element would
                        // be recorded as not inline.
                        CreateParserRule(dtdNode, dtdNodes);
                        StoreMetadata(dtdNode);

                        if (first)
                        {
                            StoreRootName(dtdNode);
                            first = false;
                        }
                        break;
                }
            }

            // The initializer runs after the GeneratedSettings constructor, so whitespace,
            // validation, writer and the other settings not listed keep their empty defaults; a
            // DTD yields no namespace mappings.
            return new GeneratedSettings
                   {
                       XmlParserRulesSettings = _xmlRules,
                       DetectionSettings = _detectionSettings,
                       NamespaceMappings = new XmlNamespaceSettings(),
                       Metadata = _importMetadata,
                       Warnings = _warnings,
                       EntitySettings = _entitySettings
                   };
        }

        private void SaveEntityMapping(DtdNode dtdNode)
        {
            // The name is checked across every entity set, defaults included, so a DTD entity that
            // reuses a known name is ignored.
            var entityAlreadyExists = _entitySettings.EntitySets.Any(entitySet => entitySet.Value.Mappings.Any(m => m.Name == dtdNode.Name));
            if (entityAlreadyExists) return;

            // The first attribute is taken as the entity's value; a value that gives no single
            // character is dropped.
            var text = GetSymbolFromValue(dtdNode.Attributes[0]);
            if (string.IsNullOrEmpty(text)) return;

            var mapping = new EntityMapping(dtdNode.Name, text[0], true, true);
            _entitySettings.EntitySets[EntitySetBuilder.WellKnownEntitySetNames.General.ToString()].AddEntityMapping(mapping);
        }

        /// <summary>
        /// Turns an entity value into one character: an all-digit value is read as a decimal
        /// character code ("65" gives "A"), any other single character is kept as it is, and
        /// everything else, such as "" or "abc", yields an empty string. Codes above 65535 make
        /// Convert.ToChar throw.
        /// </summary>
        private static string GetSymbolFromValue(string value)
        {
            var text = string.Empty;
            if (value.Length > 0 && IsNumber(value))
            {
                text = Convert.ToChar(int.Parse(value)).ToString();
            }
            else if (value.Length == 1)
            {
                text = value;
            }
            return text;
        }

        private static bool IsNumber(string value)
        {
            // This is also true for an empty string, so the caller checks the length first. A
            // digit string that is too long throws OverflowException.
            return value.All(char.IsDigit);
        }

        private void CreateParserRule(DtdNode dtdNode, List<DtdNode> dtdNodes)
        {
            CreateTranslateRule(dtdNode);
            if (ParentNodeHasPcData(dtdNode, dtdNodes))
            {
                CreateWithinTextRule(dtdNode);
            }
        }

        private void CreateWithinTextRule(DtdNode dtdNode)
        {
            var rule = new XmlParserWithinTextRule
                       {
                           XPathSelector = _ruleBuilder.BuildXPathSelector(RemoveNamespacePrefix(dtdNode.Name)),
                           WithinText = "yes"
                       };

            _xmlRules.WithinTextRules.Add(rule);
        }

        private void CreateTranslateRule(DtdNode dtdNode)
        {
            var rule = new XmlParserTranslateRule
                       {
                           XPathSelector = _ruleBuilder.BuildXPathSelector(RemoveNamespacePrefix(dtdNode.Name)),
                           Translate = "inherit"
                       };

            _xmlRules.TranslateRules.Add(rule);
        }

        private void StoreMetadata(DtdNode dtdNode)
        {
            var elementName = RemoveNamespacePrefix(dtdNode.Name);
            // Metadata is keyed by the unprefixed name, so "a:title" and "b:title" share one entry
            // and only the first one's attributes are kept.
            var elementMetadataExists = _importMetadata.Elements.Any(e => e.Name == elementName);
            if (elementMetadataExists) return;

            AddMetadata(dtdNode, elementName);
        }

        private void AddMetadata(DtdNode dtdNode, string elementName)
        {
            var hasInline = HasInlineRule(elementName) ? "yes" : "no";
            var metadata = new ElementImportMetadata(elementName, hasInline, "false");
            foreach (var attribute in dtdNode.Attributes)
            {
                metadata.AttributeNames.Add(RemoveNamespacePrefix(attribute));
            }

            _importMetadata.Elements.Add(metadata);
        }

        private bool HasInlineRule(string elementNameWithoutPrefix)
        {
            return _xmlRules.WithinTextRules.Any(r => r.XPathSelector == _ruleBuilder.BuildXPathSelector(elementNameWithoutPrefix));
        }

        /// <summary>
        /// Walks upward: it takes the first not-yet-visited element whose children list this node's
        /// name, returns true if that parent allows #PCDATA, and otherwise repeats from the parent.
        /// Only that first parent is followed at each step, and visitedParents stops cyclic content
        /// models from recursing forever. Example: with p (#PCDATA|b), b (i) and i (#PCDATA),
        /// asking about i finds b, which has no #PCDATA, then p, which does, so the answer is true.
        /// </summary>
        private bool ParentNodeHasPcData(DtdNode node, List<DtdNode> dtdNodes, List<DtdNode> visitedParents = null)
        {
            if (visitedParents == null)
            {
                visitedParents = new List<DtdNode>();
            }

            var parent = dtdNodes.FirstOrDefault(e => e.Type == DtdNodeType.Element && e.Children.Contains(node.Name) && !visitedParents.Contains(e));
            if (parent == null)
            {
                return false;
            }
            visitedParents.Add(parent);

            if (parent.Children.Contains("#PCDATA"))
            {
                return true;
            }

            return parent.Name != node.Name ? ParentNodeHasPcData(parent, dtdNodes, visitedParents) : false;
        }

        private void StoreRootName(DtdNode dtdNode)
        {
            _detectionSettings.RootElementNames.Add(RemoveNamespacePrefix(dtdNode.Name));
        }

        private string RemoveNamespacePrefix(string dtdNodeName)
        {
            // "xs:name" gives "name"; a name with no colon, or with more than one, is returned
            // unchanged.
            var resultString = dtdNodeName.Split(new[] { ':' });
            return resultString.Length == 2 ? resultString[1] : dtdNodeName;
        }

        private List<DtdNode> ReadDtdNodes(string fileName)
        {
            var fileContent = ReadFileContent(fileName);
            return _dtdParser.Parse(fileContent);
        }

        /// <summary>
        /// Being virtual, a subclass can supply the DTD text another way. Closing the reader also
        /// closes the stream from OpenRead.
        /// </summary>
        protected virtual string ReadFileContent(string filePath)
        {
            var reader = new StreamReader(_fileSystemService.OpenRead(filePath));
            var fileContent = reader.ReadToEnd();
            reader.Close();
            return fileContent;
        }
    }
}
