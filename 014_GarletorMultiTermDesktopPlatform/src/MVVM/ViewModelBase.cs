/*
 * Keeps view model property values in a dictionary keyed by property name and raises change
 * notifications. The constructor turns every DependsUpon attribute into a map from a source
 * property to its dependents. Set stores a changed value, and RaisePropertyChanged then announces
 * it and, in turn, each of its dependents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Garletor.MultiTerm.Desktop.Platform.MVVM
{
	/// <summary>
	/// Base for view models whose properties keep their values here: Set raises PropertyChanged for
	/// the property and for every property marked as depending upon it with <see cref="DependsUponAttribute"/>.
	/// </summary>
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		/// <summary>
		/// A property that carries two attributes naming the same source is listed twice, so it is
		/// announced twice.
		/// </summary>
		private readonly Dictionary<string, List<string>> _dependents = new Dictionary<string, List<string>>();

		public event PropertyChangedEventHandler PropertyChanged;

		protected ViewModelBase()
		{
			foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				foreach (DependsUponAttribute dependsUpon in property.GetCustomAttributes(typeof(DependsUponAttribute), true))
				{
					if (!_dependents.TryGetValue(dependsUpon.PropertyName, out var names))
					{
						_dependents[dependsUpon.PropertyName] = names = new List<string>();
					}
					names.Add(property.Name);
				}
			}
		}

		protected T Get<T>(Expression<Func<T>> property)
		{
			return _values.TryGetValue(GetName(property), out var value) ? (T)value : default(T);
		}

		protected void Set<T>(Expression<Func<T>> property, T value)
		{
			var name = GetName(property);
			// A first Set always stores and raises, even for the default value: on a new object,
			// Set(() => Count, 0) raises, although Get already read 0.
			if (_values.TryGetValue(name, out var current) && Equals(current, value))
			{
				return;
			}

			_values[name] = value;
			RaisePropertyChanged(name);
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			// Dependents go through this same method, so chains carry on: when C depends on B and
			// B depends on A, a change of A raises A, then B, then C.
			if (_dependents.TryGetValue(propertyName, out var names))
			{
				foreach (var name in names)
				{
					RaisePropertyChanged(name);
				}
			}
		}

		private static string GetName<T>(Expression<Func<T>> property)
		{
			// The lambda body must be a plain member access such as () => Title, or this cast
			// throws InvalidCastException.
			return ((MemberExpression)property.Body).Member.Name;
		}
	}
}
