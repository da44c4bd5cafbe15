using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Garletor.Desktop.Platform.MVVM
{
	/// <summary>
	/// A model that tells bound views when one of its properties changes.
	/// </summary>
	public class ObservableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string name = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
