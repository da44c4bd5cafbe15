/*
 * Has three distinct values, because NormalizeWithXmlSpaceOverride equals Normalize.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
	public enum WhitespaceHandling
	{
		AlwaysPreserve,

		Normalize,

		NormalizeWithXmlSpaceOverride = Normalize,

		AlwaysNormalize
	}
}
