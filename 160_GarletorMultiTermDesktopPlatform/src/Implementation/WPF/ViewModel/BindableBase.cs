/*
 * Base class that raises PropertyChanged for derived view models; SetField stores a value and
 * raises the event only when the value actually differs, so bound views refresh only on real
 * changes.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    public class BindableBase : INotifyPropertyChanged
    {
        protected bool SetField<T>( ref T field, T value, string propertyName )
        {
            // The default comparer handles null and value types; an equal value returns false and
            // raises no event.
            if ( EqualityComparer<T>.Default.Equals( field, value ) ) return false;
            field = value;
            OnPropertyChanged( propertyName );
            return true;
        }

        #region INotifyPropertyChanged Members

        protected void OnPropertyChanged( string propertyName )
        {
            // Copying the handler to a local stops a subscriber that detaches between the null
            // check and the call from causing a NullReferenceException.
            var handler = PropertyChanged;
            if ( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
