/*
 * Three choices for changing an XML language value to the target.
 */
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
	public enum XmlLanguageHandling
	{
		ChangeMatchingSourceToTarget,
		AlwaysChangeToTarget,
		DoNotChange
	}
}
