namespace Garletor.Platform.UI.FlagsControls.SelectAware
{
	using System.Collections.Generic;
	using Garletor.Desktop.Common;

	/// <summary>
	/// The backbone of SelectableFlagList's source
	/// </summary>
	public interface ISelectableSupportedFlagsList : IEnumerable<ISelectableFlag>
	{
		/// <summary>
		/// Categories the flags of this list are grouped under; the flags themselves come from
		/// enumerating the list.
		/// </summary>
		List<FlagCategory> FlagCategories { get; }
	}
}
