/*
 * Chooses which reference pages are processed: customized, all, or default plus customized.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
	public enum ReferencePageType
	{
		CustomizedPages,
		AllPages,
		DefaultAndCustomizedPages
	}
}
