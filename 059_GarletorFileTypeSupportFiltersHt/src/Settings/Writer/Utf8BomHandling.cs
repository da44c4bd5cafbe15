/*
 * Three choices: keep, add or remove a UTF-8 byte order mark.
 */
namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
	public enum Utf8BomHandling
	{
		DontAddIfNotPresent,
		AddIfNotPresent,
		RemoveIfPresent
	}
}
