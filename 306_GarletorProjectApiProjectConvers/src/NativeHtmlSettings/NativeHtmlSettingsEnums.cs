/*
 * Six plain enumerations whose members take no explicit numbers, so each value equals its
 * declaration position from zero, e.g. ScriptHandling.TranslateNoStrings is 2; reordering members
 * changes those values.
 */
namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
	public enum ContentProtection
	{
		SameAsSurrounding,
		ExplicitlyProtected,
		ExplicitlyTranslatable
	}

	public enum ElementContentType
	{
		Normal,
		Cdata,
		Rcdata,
		Empty
	}

	public enum MetaCharsetHandling
	{
		AddIfNotPresent,
		ChangeIfPresent,
		DontChange
	}

	public enum ScriptHandling
	{
		TranslateAllStrings,
		TranslatePrefixedStrings,
		TranslateNoStrings
	}

	public enum TagType
	{
		Undefined,
		Structure,
		Inline,
		AlwaysInSegment
	}

	public enum Utf8BomHandling
	{
		Preserve,
		AddIfNotPresent,
		Remove
	}
}
