// Stand-in for Localization.Xliff.OM.Core.CanReorderValue (XLIFF 2.0 object model): whether a code may be moved
// (attribute canReorder).
namespace Localization.Xliff.OM.Core
{
	public enum CanReorderValue
	{
		Yes,
		FirstNo,
		No
	}
}
