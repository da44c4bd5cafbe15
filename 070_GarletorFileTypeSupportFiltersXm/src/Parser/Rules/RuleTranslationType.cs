/*
 * Three translation settings for a parser rule: not translatable, translatable, or inherited.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
	public enum RuleTranslationType
	{
		NonTranslatable,
		Translatable,
		Inherit
	}
}
