using System.ComponentModel;

namespace Garletor.Desktop.Platform.MVVM
{
	/// <summary>
	/// A model that tells bound views when one of its properties changes.
	/// </summary>
	public class ObservableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
