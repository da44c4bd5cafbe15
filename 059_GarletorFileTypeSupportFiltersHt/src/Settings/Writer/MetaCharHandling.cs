/*
 * Three choices for changing, adding or keeping a meta charset.
 */
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    public enum MetaCharHandling
	{
		ChangeCharsetAddMetaIfNotPresent,
		ChangeCharsetOnlyIfMetaIsPresent,
		DoNotChange
	}
}
