// Stand-in for Localization.Xliff.OM.Core.Target (XLIFF 2.0 object model): the target text of a segment or ignorable.
namespace Localization.Xliff.OM.Core
{
	public class Target : ResourceString
	{
		/// <summary>
		/// The place of the segment in the target when the translation reorders the unit's segments; null when not given.
		/// </summary>
		public uint? Order { get; set; }
	}
}
