// Stand-in for Localization.Xliff.OM.IIdentifiable (XLIFF 2.0 object model): an element with an id.
namespace Localization.Xliff.OM
{
	public interface IIdentifiable
	{
		string Id { get; }
	}
}
