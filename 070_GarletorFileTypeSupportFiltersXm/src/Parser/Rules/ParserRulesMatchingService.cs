/*
 * Reads the document in up to two passes. CollectNamespaces can gather the prefixes the document
 * declares. LoadParserRuleMatchResults runs every translate rule and then every within-text rule
 * through an XPath selector, storing one ParserRuleMatchResult per selected node in the shared
 * rules context. Each method that reads the stream rewinds it afterwards, so the same stream can
 * be used again. A node selected by several rules keeps one result: translate rules overwrite its
 * translation, contexts, advanced and embedded settings, while within-text rules set only its tag
 * type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Sid;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Selection;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
	/// <summary>
	/// Evaluates the parser rules on a document and keeps, for each element and attribute they
	/// select, what they say in the rules context. Rules later in a list override earlier ones.
	/// </summary>
	public class ParserRulesMatchingService
	{
		private readonly INodeSelectorFactory _nodeSelectorFactory;
		private readonly IXmlNodeReaderFactory _xmlNodeReaderFactory;
		private readonly XmlParserRulesContext _parserRulesContext;
		private readonly SidContext _sidContext;

		public ParserRulesMatchingService(INodeSelectorFactory nodeSelectorFactory, IXmlNodeReaderFactory xmlNodeReaderFactory,
			XmlParserRulesContext parserRulesContext, SidContext sidContext)
		{
			_nodeSelectorFactory = nodeSelectorFactory;
			_xmlNodeReaderFactory = xmlNodeReaderFactory;
			_parserRulesContext = parserRulesContext;
			_sidContext = sidContext;
		}

		/// <summary>
		/// The namespaces the rules' XPaths can use: those of the settings and, unless the settings
		/// override them, the prefixes the document declares.
		/// </summary>
		public List<XmlNamespace> CollectNamespaces(Stream inputStream, Encoding encoding, XmlNamespaceSettings namespaceSettings)
		{
			// Settings namespaces go in first, so a prefix they define wins over a document
			// declaration of the same prefix; ToList copies them, so additions leave the settings
			// untouched.
			var namespaces = namespaceSettings.Namespaces.ToList();
			// The document is read only in KeepExisting mode; otherwise the stream is not touched
			// and only the settings namespaces come back.
			if (namespaceSettings.NamespaceUsage == NamespaceUsage.KeepExisting)
			{
				using (var reader = _xmlNodeReaderFactory.CreateReader(inputStream, encoding, true))
				{
					XmlNode node;
					while ((node = reader.Read()) != null)
					{
						if (node is ElementNode element)
						{
							// For an xmlns:p attribute, LocalName is the prefix p and Value its
							// URI.
							foreach (var attribute in element.Attributes.Where(a => a.Prefix == "xmlns"))
							{
								// The first declaration of a prefix met in document order wins: if
								// xmlns:a is bound to two URIs in different elements, only the
								// first is kept.
								if (namespaces.All(ns => ns.Prefix != attribute.LocalName))
								{
									namespaces.Add(new XmlNamespace(attribute.LocalName, attribute.Value));
								}
							}
						}
					}
				}
				// Rewind so that the rule evaluation that follows reads the document from the
				// start.
				inputStream.Seek(0, SeekOrigin.Begin);
			}
			return namespaces;
		}

		public void LoadParserRuleMatchResults(Stream inputStream, Encoding encoding, XmlParserSettings parserSettings,
			IEnumerable<XmlNamespace> namespaces, EmbeddedContentProcessingSettings embeddedContentSettings)
		{
			var selector = _nodeSelectorFactory.CreateNodeSelector(inputStream, encoding, namespaces);
			try
			{
				// Translate rules run before within-text rules, and both go through
				// GetOrCreateResult, so a node hit by rules of both lists ends with one result
				// holding both settings.
				foreach (var rule in parserSettings.TranslateRules)
				{
					foreach (var nodeId in SelectNodes(selector, rule))
					{
						// An existing result is overwritten field by field, so for a node matched
						// by rules 1 and 3 of the list, rule 3's translation, contexts and
						// properties stand.
						var result = GetOrCreateResult(nodeId);
						result.TranslationSetting = GetTranslationType(rule.Translate);
						result.XmlContextProperties = EvaluateContextProperties(selector, nodeId, rule.XmlContextProperties);
						result.AdvancedTagProperties = EvaluateAdvancedProperties(selector, nodeId, rule.AdvancedTagProperties);
						result.EmbeddedContentProcessorId = GetEmbeddedContentProcessorId(rule, embeddedContentSettings);
						_parserRulesContext.SetParserRuleMatchResult(result);
					}
				}
				foreach (var rule in parserSettings.WithinTextRules)
				{
					foreach (var nodeId in SelectNodes(selector, rule))
					{
						var result = GetOrCreateResult(nodeId);
						// Any value other than "yes", including empty or unknown ones, makes the
						// node a structure element.
						result.TagType = rule.WithinText == "yes" ? RuleTagType.Inline : RuleTagType.Structure;
						_parserRulesContext.SetParserRuleMatchResult(result);
					}
				}
			}
			finally
			{
				(selector as System.IDisposable)?.Dispose();
			}
			// Rewound after the selector is disposed, so the stream can be read again from the
			// start.
			inputStream.Seek(0, SeekOrigin.Begin);
		}

		private static IEnumerable<INodeIdentifier> SelectNodes(INodeSelector selector, XmlParserRule rule)
		{
			// A rule without an XPath selects nothing and never reaches the selector.
			if (string.IsNullOrEmpty(rule.XPathSelector))
			{
				return Enumerable.Empty<INodeIdentifier>();
			}
			return selector.SelectNodes(XpathEntitiesConvertor.ForwardEntityConversionInXpathSelector(rule.XPathSelector));
		}

		private ParserRuleMatchResult GetOrCreateResult(INodeIdentifier nodeId)
		{
			// A new result takes the context's default whitespace setting instead of the
			// constructor's default.
			return _parserRulesContext.HasParserRuleFor(nodeId)
				? _parserRulesContext.GetParserRuleFor(nodeId)
				: new ParserRuleMatchResult(nodeId) { WhitespaceSetting = _parserRulesContext.DefaultWhitespaceSetting };
		}

		private static RuleTranslationType GetTranslationType(string translate)
		{
			switch (translate)
			{
				case "yes":
					return RuleTranslationType.Translatable;
				case "no":
					return RuleTranslationType.NonTranslatable;
				// Anything but "yes" or "no", null included, leaves the translation to be
				// inherited.
				default:
					return RuleTranslationType.Inherit;
			}
		}

		private static XmlContextProperties EvaluateContextProperties(INodeSelector selector, INodeIdentifier nodeId, XmlContextProperties contextProperties)
		{
			var result = new XmlContextProperties
			{
				StructureContextIndex = contextProperties.StructureContextIndex,
				MustUseDisplayName = contextProperties.MustUseDisplayName,
				InheritContextFromParent = contextProperties.InheritContextFromParent
			};
			// Items are cloned and each description XPath is evaluated on this node, so every
			// selected node gets its own description; an empty XPath leaves the result null.
			foreach (var item in contextProperties.Items)
			{
				var copy = item.Clone();
				copy.DescriptionXPathResult = string.IsNullOrEmpty(item.DescriptionXPath) ? null : selector.EvaluateOnNode(nodeId, item.DescriptionXPath);
				result.Items.Add(copy);
			}
			return result;
		}

		private XmlAdvancedTagProperties EvaluateAdvancedProperties(INodeSelector selector, INodeIdentifier nodeId, XmlAdvancedTagProperties advancedProperties)
		{
			var result = advancedProperties.Clone();
			if (!string.IsNullOrEmpty(advancedProperties.MinimumLengthXPath))
			{
				result.MinimumLengthXPathResult = selector.EvaluateOnNode(nodeId, advancedProperties.MinimumLengthXPath);
			}
			if (!string.IsNullOrEmpty(advancedProperties.MaximumLengthXPath))
			{
				result.MaximumLengthXPathResult = selector.EvaluateOnNode(nodeId, advancedProperties.MaximumLengthXPath);
			}
			// The SID is not kept in the returned properties but stored in the SID context under
			// the node id, and only when the XPath yields a non-empty value.
			if (!string.IsNullOrEmpty(advancedProperties.SidXPath))
			{
				var sid = selector.EvaluateOnNode(nodeId, advancedProperties.SidXPath);
				if (!string.IsNullOrEmpty(sid))
				{
					_sidContext.StoreSidValue(nodeId, sid);
				}
			}
			return result;
		}

		private static string GetEmbeddedContentProcessorId(XmlParserRule rule, EmbeddedContentProcessingSettings embeddedContentSettings)
		{
			// No processor is chosen unless embedded content processing is on and also allowed
			// inside elements.
			if (embeddedContentSettings == null || !embeddedContentSettings.ProcessEmbeddedContent || !embeddedContentSettings.ProcessEmbeddedContentInsideElements)
			{
				return null;
			}
			// Processor rules match by the exact XPath text of the parser rule; with several
			// matches the last one wins, and no match gives null.
			return embeddedContentSettings.EmbeddedProcessorRules
				.LastOrDefault(processorRule => processorRule.ParserRuleXPathSelector == rule.XPathSelector)?.EmbeddedProcessorId;
		}
	}
}
