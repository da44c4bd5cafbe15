using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core
{
	/// <summary>
	/// The parser rules' results for the nodes of the document, and the elements open where the
	/// reader stands. A node no rule matched gets a result that inherits translation and is
	/// structure.
	/// </summary>
	public class XmlParserRulesContext
	{
		private readonly Dictionary<INodeIdentifier, ParserRuleMatchResult> _matchResults = new Dictionary<INodeIdentifier, ParserRuleMatchResult>();
		private readonly Stack<INodeIdentifier> _openElements = new Stack<INodeIdentifier>();

		/// <summary>
		/// The whitespace handling of nodes no rule matched.
		/// </summary>
		public string DefaultWhitespaceSetting { get; set; } = Garletor.FileTypeSupport.Filters.Xml.Settings.XmlWhitespaceHandlingSettings.NormalizeWithXmlSpaceOverride;

		public void SetParserRuleMatchResult(ParserRuleMatchResult matchResult)
		{
			_matchResults[matchResult.NodeIdentifier] = matchResult;
		}

		public bool HasParserRuleFor(INodeIdentifier nodeId)
		{
			return nodeId != null && _matchResults.ContainsKey(nodeId);
		}

		public ParserRuleMatchResult GetParserRuleFor(INodeIdentifier nodeId)
		{
			if (nodeId != null && _matchResults.TryGetValue(nodeId, out var matchResult))
			{
				return matchResult;
			}
			return new ParserRuleMatchResult(nodeId) { WhitespaceSetting = DefaultWhitespaceSetting };
		}

		public void OpenElement(INodeIdentifier elementId)
		{
			_openElements.Push(elementId);
		}

		/// <summary>
		/// Closes the innermost open element and gives its id.
		/// </summary>
		public INodeIdentifier CloseElement()
		{
			return _openElements.Count > 0 ? _openElements.Pop() : null;
		}

		public INodeIdentifier GetCurrentElementId()
		{
			return _openElements.Count > 0 ? _openElements.Peek() : null;
		}

		public bool HasOpenElements()
		{
			return _openElements.Count > 0;
		}

		public bool IsCurrentElementInline()
		{
			return HasOpenElements() && GetParserRuleFor(GetCurrentElementId()).GetRuleTagType() == RuleTagType.Inline;
		}

		/// <summary>
		/// True when the nearest open element (the current one first) that doesn't inherit is
		/// translatable, or when all inherit: a document is translated unless a rule says no.
		/// </summary>
		public bool HasTranslatableParent()
		{
			return GetInheritedTranslation() != RuleTranslationType.NonTranslatable;
		}

		/// <summary>
		/// True when the nearest open element (the current one first) that doesn't inherit is not
		/// translatable.
		/// </summary>
		public bool HasNonTranslatableParent()
		{
			return GetInheritedTranslation() == RuleTranslationType.NonTranslatable;
		}

		private RuleTranslationType GetInheritedTranslation()
		{
			foreach (var elementId in _openElements)
			{
				var translation = GetParserRuleFor(elementId).TranslationSetting;
				if (translation != RuleTranslationType.Inherit)
				{
					return translation;
				}
			}
			return RuleTranslationType.Inherit;
		}

		/// <summary>
		/// Whether text directly in the current element is translated.
		/// </summary>
		public bool IsCurrentElementTranslatable()
		{
			return HasOpenElements() && HasTranslatableParent();
		}

		public IEnumerable<INodeIdentifier> OpenElements => _openElements.ToList();
	}
}
