/*
 * Tracks per-element whitespace rules while parsing and decides whether text may be normalized.
 * Each pushed setting pairs the element's parser-rule setting with a preserve flag that is true if
 * the element has xml:space="preserve" or the setting already on top of the shared
 * WhitespaceHandlingContext has it, so preserve carries down the tree. ShouldNormalizeWhitespaces
 * combines open-element state from the parser rules context with the inherited setting.
 * BuildWhitespaceMetadata produces the string that WhitespaceProcessor later splits.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
    public class WhitespaceHandlingHelper
    {
        private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
        private readonly XmlParserRulesContext _parserRulesContext;
        public const string LineFeedCharacter = "\n";

        #region Constructors

        public WhitespaceHandlingHelper(WhitespaceHandlingContext whitespaceHandlingContext, XmlParserRulesContext parserRulesContext)
        {
            _whitespaceHandlingContext = whitespaceHandlingContext;
            _parserRulesContext = parserRulesContext;
        }

        #endregion
        #region Public

        public void PushWhitespaceHandlingSetting(ElementNode elementNode)
        {
            var parserRule = _parserRulesContext.GetParserRuleFor(elementNode.Id);
            var whitespaceHandlingSetting = new EntityWhitespaceSetting
            {
                WhitespaceSetting = parserRule.WhitespaceSetting,
                HasXmlSpaceAttribute = ElementHasSpacePreserveAttribute(elementNode)
            };
            _whitespaceHandlingContext.Push(whitespaceHandlingSetting);
        }

        private bool ElementHasSpacePreserveAttribute(ElementNode element)
        {
            // The name is lowercased but the value is only trimmed, so " preserve " matches while
            // "Preserve" does not.
            return element.Attributes.Any(attribute => attribute.Name.ToLower() == "xml:space" && attribute.Value.Trim() == "preserve")
                || ParentHasXmSpaceAttribute();
        }

        private bool ParentHasXmSpaceAttribute()
        {
            // The count check covers the root element, where nothing has been pushed yet and there
            // is no current setting to read.
            return _whitespaceHandlingContext.WhitespaceHandlingCount > 0
                && _whitespaceHandlingContext.CurrentWhitespaceHandling.HasXmlSpaceAttribute;
        }

        public bool ShouldNormalizeWhitespaces()
        {
            // All three must hold: an element is open, the current element is not inline, and the
            // inherited rule permits normalizing.
            return _parserRulesContext.HasOpenElements()
                   && ParentIsStructureRule()
                   && ParentRuleAllowsNormalization();
        }

        private bool ParentRuleAllowsNormalization()
        {
            var whitespaceHandling = _whitespaceHandlingContext.InheritWhitespaceSetting();
            // && binds tighter than ||: "AlwaysNormalize" normalizes regardless of xml:space,
            // "NormalizeWithXmlSpaceOverride" only when no preserve flag is in effect, and any
            // other setting returns false.
            return whitespaceHandling.WhitespaceSetting == "AlwaysNormalize"
                   || whitespaceHandling.WhitespaceSetting == "NormalizeWithXmlSpaceOverride" &&
                   !whitespaceHandling.HasXmlSpaceAttribute;
        }

        private bool ParentIsStructureRule()
        {
            return !_parserRulesContext.IsCurrentElementInline();
        }

        public string NormalizeWhitespacesInsideAttributeValue(string attributeValue)
        {
            return _whitespaceHandlingContext.NormalizeWhitespaceInsideAttributeValue
                ? NormalizeWhitespaces(attributeValue)
                : attributeValue;
        }

        /// <summary>
        /// Will normalize a given string
        /// </summary>
        public string NormalizeWhitespaces(string attributeValue)
        {
            // Leading and trailing whitespace is trimmed here, before the rest goes to
            // WhitespaceNormalizer.
            attributeValue = attributeValue.Trim();
            var normalizer = new WhitespaceNormalizer(attributeValue);
            normalizer.Normalize();
            return normalizer.Text;
        }

        public static string BuildWhitespaceMetadata(EntityWhitespaceSetting whitespaceSetting)
        {
            // Concatenating the bool yields "True" or "False", which Convert.ToBoolean reads back
            // in WhitespaceProcessor.
            return whitespaceSetting.WhitespaceSetting + ";" + whitespaceSetting.HasXmlSpaceAttribute;
        }
        #endregion
    }
}
