/*
 * Two kinds a rule tag can take: structure or inline.
 */
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
	public enum RuleTagType
	{
		Structure,
		Inline
	}
}
