using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings
{
	/// <summary>
	/// Makes parser rules from a document itself: every element is translated, and an element that
	/// stands in text (its parent holds text of its own, or is inline itself) is inline. Rules go
	/// by element name, so a name that is inline anywhere is inline everywhere.
	/// </summary>
	public class XmlSettingsAutoGenerator
	{
		private readonly IXmlNodeReaderFactory _xmlNodeReaderFactory;
		private readonly List<ElementRule> _elementRules = new List<ElementRule>();
		private readonly Stack<ElementRule> _openElements = new Stack<ElementRule>();

		public XmlSettingsAutoGenerator(IXmlNodeReaderFactory xmlNodeReaderFactory)
		{
			_xmlNodeReaderFactory = xmlNodeReaderFactory;
		}

		public XmlParserSettings Generate(Stream inputStream, Encoding encoding)
		{
			_elementRules.Clear();
			_openElements.Clear();
			using (var reader = _xmlNodeReaderFactory.CreateReader(inputStream, encoding, true))
			{
				XmlNode node;
				while ((node = reader.Read()) != null)
				{
					switch (node)
					{
						case ElementNode element:
							HandleElement(element);
							break;
						case EndElementNode _:
							_openElements.Pop();
							break;
						case CdataNode _:
						case TextNode _:
							if (_openElements.Count > 0 && !string.IsNullOrWhiteSpace(((XmlTextNode)node).Value))
							{
								_openElements.Peek().HasText = true;
							}
							break;
					}
				}
			}

			foreach (var elementRule in _elementRules)
			{
				UpdateElementsWithInlineParents(elementRule);
			}
			return BuildSettings();
		}

		protected virtual void HandleElement(ElementNode elementNode)
		{
			var elementRule = new ElementRule(elementNode, _openElements.Count > 0 ? _openElements.Peek() : null);
			_elementRules.Add(elementRule);
			if (!elementNode.IsEmpty)
			{
				_openElements.Push(elementRule);
			}
		}

		/// <summary>
		/// Called in document order, so a parent is decided before its children.
		/// </summary>
		protected virtual void UpdateElementsWithInlineParents(ElementRule elementRule)
		{
			var parent = elementRule.Parent;
			elementRule.IsInline = parent != null && (parent.HasText || parent.IsInline);
		}

		protected virtual string BuildXPathSelector(string localName, string nsUri)
		{
			return ElementRuleTypeFormatService.GetElementTypeFormat(localName, null);
		}

		private XmlParserSettings BuildSettings()
		{
			var settings = new XmlParserSettings();
			foreach (var group in _elementRules.GroupBy(rule => new { rule.Element.LocalName, rule.Element.NamespaceUri }))
			{
				var selector = BuildXPathSelector(group.Key.LocalName, group.Key.NamespaceUri);
				if (settings.TranslateRules.Any(rule => rule.XPathSelector == selector))
				{
					continue;
				}
				settings.TranslateRules.Add(new XmlParserTranslateRule { XPathSelector = selector, Translate = "yes" });
				settings.WithinTextRules.Add(new XmlParserWithinTextRule { XPathSelector = selector, WithinText = group.Any(rule => rule.IsInline) ? "yes" : "no" });
			}
			return settings;
		}
	}
}
