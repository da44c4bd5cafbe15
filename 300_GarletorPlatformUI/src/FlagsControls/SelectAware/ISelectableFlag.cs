namespace Garletor.Platform.UI.FlagsControls.SelectAware
{
	using System.ComponentModel;
	using Garletor.Desktop.Common;

	/// <summary>
	/// This interface provides support to the SelectableFlagList
	/// </summary>
	public interface ISelectableFlag : IFlag
	{
		/// <summary>
		/// Whether the flag defines the current item selected.
		/// </summary>
		bool IsSelected { set; get; }
		/// <summary>
		/// Whether the flag is enabled.
		/// </summary>
		bool IsEnabled { set; get; }

		/// <summary>
		/// To indicate the ordering/sequencing of this.
		/// </summary>
		int Sequence { set; get; }

		/// <summary>
		/// To support property change notification
		/// </summary>
		event PropertyChangedEventHandler PropertyChanged;
	}
}
