/*
 * Three choices for content protection: protected, always translatable, or inherited.
 */
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
	public enum ContentProtection
	{
		Protected,
		AlwaysTranslatable,
		InheritFromParent
	}
}
