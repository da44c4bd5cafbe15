/*
 * Property-change notifier whose SetProperty updates a backing field by ref and returns a bool.
 */
using System.ComponentModel;

namespace Garletor.Desktop.Platform.MVVM
{
	public interface IObservableObject : INotifyPropertyChanged
	{
		void OnPropertyChanged(string name);
		bool SetProperty<T>(ref T storage, T value, string name);
	}
}
