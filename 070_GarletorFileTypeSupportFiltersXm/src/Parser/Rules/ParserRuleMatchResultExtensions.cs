/*
 * Reports a rule match's tag type, treating Default as Structure and passing every other value
 * through unchanged.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
    public static class ParserRuleMatchResultExtensions
    {
        public static RuleTagType GetRuleTagType(this ParserRuleMatchResult parserRuleMatchResult)
        {
            RuleTagType tagType = parserRuleMatchResult.TagType;
            return tagType == RuleTagType.Default
                ? RuleTagType.Structure
                : tagType;
        }
    }
}
