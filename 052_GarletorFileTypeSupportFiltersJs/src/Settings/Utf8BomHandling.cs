/*
 * Choices for keeping, adding or removing a UTF-8 byte order mark.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
	public enum Utf8BomHandling
	{
		DontAddIfNotPresent,
		AddIfNotPresent,
		RemoveIfPresent
	}
}
