// Stand-in for Localization.Xliff.OM.Core.ContentDirectionality (XLIFF 2.0 object model): the text direction of
// content (attributes srcDir, trgDir and dir). Auto is also what an element without the attribute has.
namespace Localization.Xliff.OM.Core
{
	public enum ContentDirectionality
	{
		Auto,
		LTR,
		RTL
	}
}
