// Stand-in for Localization.Xliff.OM.Core.CodeType (XLIFF 2.0 object model): the kind of an inline code (attribute
// type: fmt, ui, quote, link, image or other).
namespace Localization.Xliff.OM.Core
{
	public enum CodeType
	{
		Format,
		UI,
		Quote,
		Link,
		Image,
		Other
	}
}
