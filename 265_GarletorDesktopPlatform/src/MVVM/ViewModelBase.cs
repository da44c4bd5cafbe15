using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Garletor.Desktop.Platform.MVVM
{
	/// <summary>
	/// View model base whose properties keep their values in a bag keyed by property name;
	/// Set raises PropertyChanged only when the value changes.
	/// </summary>
	public abstract class ViewModelBase : IObservableObject
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public event PropertyChangedEventHandler PropertyChanged;

		protected T Get<T>(Expression<Func<T>> property)
		{
			return Get<T>(GetName(property));
		}

		protected void Set<T>(Expression<Func<T>> property, T value)
		{
			Set(GetName(property), value);
		}

		/// <summary>
		/// The value of the calling property (or of the named one).
		/// </summary>
		protected T Get<T>([CallerMemberName] string name = null)
		{
			return _values.TryGetValue(name, out var value) ? (T)value : default(T);
		}

		protected void Set<T>(string name, T value)
		{
			if (_values.TryGetValue(name, out var old) && EqualityComparer<T>.Default.Equals((T)old, value))
			{
				return;
			}

			_values[name] = value;
			OnPropertyChanged(name);
		}

		public void OnPropertyChanged([CallerMemberName] string name = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		public bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string name = null)
		{
			if (EqualityComparer<T>.Default.Equals(storage, value))
			{
				return false;
			}

			storage = value;
			OnPropertyChanged(name);
			return true;
		}

		private static string GetName<T>(Expression<Func<T>> property)
		{
			if (property.Body is MemberExpression member)
			{
				return member.Member.Name;
			}

			throw new ArgumentException("The expression must name a property.", nameof(property));
		}
	}
}
