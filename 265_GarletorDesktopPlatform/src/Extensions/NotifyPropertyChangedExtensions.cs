/*
 * Property-change helpers: Raise fires PropertyChanged null-safely, and Register runs a callback
 * whenever one named property changes.
 */
using System;
using System.ComponentModel;

namespace Garletor.Desktop.Platform.Extensions
{
	public static class NotifyPropertyChangedExtensions
	{
		public static void Raise(this PropertyChangedEventHandler eventHandler, object source, string propertyName)
		{
		    eventHandler?.Invoke(source, new PropertyChangedEventArgs(propertyName));
		}

		public static void Register(this INotifyPropertyChanged model, string propertyName, Action whenChanged)
		{
			// Each call adds a new handler that nothing here removes.
			model.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName == propertyName)
					whenChanged();
			};
		}
	}
}
