// Stand-in for Localization.Xliff.OM.Core.Source (XLIFF 2.0 object model): the source text of a segment or ignorable.
namespace Localization.Xliff.OM.Core
{
	public class Source : ResourceString
	{
	}
}
