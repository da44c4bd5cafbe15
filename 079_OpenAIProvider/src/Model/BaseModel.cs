using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// A model that tells its views when one of its properties changed.
    /// </summary>
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
