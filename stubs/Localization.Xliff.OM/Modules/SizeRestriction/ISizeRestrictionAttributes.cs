// Stand-in for Localization.Xliff.OM.Modules.SizeRestriction.ISizeRestrictionAttributes (XLIFF 2.0 object model): the
// Size and Length Restriction module's attributes. Each Supports property tells whether the element may carry that
// attribute at all.
namespace Localization.Xliff.OM.Modules.SizeRestriction
{
	public interface ISizeRestrictionAttributes
	{
		string EquivalentStorage { get; set; }

		string SizeInfo { get; set; }

		string SizeInfoReference { get; set; }

		string SizeRestriction { get; set; }

		string StorageRestriction { get; set; }

		bool SupportsEquivalentStorage { get; }

		bool SupportsSizeInfo { get; }

		bool SupportsSizeInfoReference { get; }

		bool SupportsSizeRestriction { get; }

		bool SupportsStorageRestriction { get; }
	}
}
