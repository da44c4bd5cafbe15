// Stand-in for Localization.Xliff.OM.Core.ResourceStringContent (XLIFF 2.0 object model): a piece of the content of
// a source, target or data element: text or an inline element.
namespace Localization.Xliff.OM.Core
{
	public abstract class ResourceStringContent : XliffElement
	{
	}
}
