/*
 * An observable object that also carries a settable selection flag.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.Platform.UI.Interfaces
{
	public interface ISelectableObservableObject : IObservableObject
	{
		bool IsSelected { get; set; }
	}
}
