using System;
using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Platform.MVVM
{
    /// <summary>
    /// Represents an observable object implementation.
    /// </summary>
	public class ObservableObject : INotifyPropertyChanged
	{
        /// <summary>
        /// Event that is fired when a property is changed.
        /// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the PropertyChanged event.
        /// </summary>
        /// <param name="name">The name of the property that changed.</param>
		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the check and the call cannot leave null to invoke.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
        
        /// <summary>
        /// Sets a property value. 
        /// Calls OnPropertyChanged if the value is changed.
        /// </summary>
        /// <typeparam name="T">The type of the property value.</typeparam>
        /// <param name="storage">Reference to property backing value.</param>
        /// <param name="value">The new property value to set.</param>
        /// <param name="name">The name of the changed property.</param>        
        /// <returns>Returns true if the value has changed.</returns>
        protected bool SetProperty<T>(ref T storage, T value, String name)
        {
            // Two nulls count as equal and raise nothing, and a null storage with a non-null value
            // is a change. Otherwise the type's own Equals decides, so reference types without an
            // override compare by identity.
            if (storage == null && value == null || (storage != null && storage.Equals(value)))
                return false;
            storage = value;
            OnPropertyChanged(name);
            return true;
        }
	}
}
