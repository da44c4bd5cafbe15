/*
 * Helpers for INotifyPropertyChanged. Raise sends a change notice for one property name when there
 * are subscribers. Register runs a callback whenever that exact property name is reported.
 */
using System;
using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    /// <summary>
    /// Extensions to help make it easier to deal with NotifyPropertyChanged
    /// </summary>
    public static class NotifyPropertyChangedExtensions
    {
        public static void Raise(this PropertyChangedEventHandler eventHandler, Object source, String propertyName)
        {
            var handler = eventHandler;
            if (handler != null)
            {
                handler(source, new PropertyChangedEventArgs(propertyName));
            }
        }

        public static void Register(this INotifyPropertyChanged model, string propertyName, Action whenChanged)
        {
            // The lambda is not returned to the caller, so it stays attached for as long as the
            // model's event holds it.
            model.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == propertyName)
                {
                    whenChanged();
                }
            };
        }
    }
}
