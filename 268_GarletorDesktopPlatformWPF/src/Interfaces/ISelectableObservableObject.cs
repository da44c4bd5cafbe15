using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Desktop.Platform.WPF.Interfaces
{
	/// <summary>
	/// Interface defining an observable object which can be selected.
	/// </summary>
	public interface ISelectableObservableObject : IObservableObject
	{
		/// <summary>
		/// Selection state kept on the item, so that change notification is available to bindings.
		/// </summary>
		bool IsSelected { get; set; }
	}
}
