using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Garletor.Desktop.Platform.MVVM
{
	/// <summary>
	/// View model base whose properties keep their values in a bag keyed by property name;
	/// Set raises PropertyChanged only when the value changes, and a change is announced too for
	/// every property marked with <see cref="DependsUponAttribute"/> on the one that changed.
	/// </summary>
	public abstract class ViewModelBase : IObservableObject
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		private Dictionary<string, List<string>> _dependents;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Marks a property whose value follows another property of the view model.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
		public class DependsUponAttribute : Attribute
		{
			public DependsUponAttribute(string propertyName)
			{
				DependencyName = propertyName;
			}

			public string DependencyName { get; }
		}

		protected T Get<T>(Expression<Func<T>> property)
		{
			return Get<T>(GetName(property));
		}

		/// <summary>
		/// Sets the value of the property; true when it changed.
		/// </summary>
		protected bool Set<T>(Expression<Func<T>> property, T value)
		{
			return SetValue(GetName(property), value);
		}

		/// <summary>
		/// The value of the calling property (or of the named one).
		/// </summary>
		protected T Get<T>([CallerMemberName] string name = null)
		{
			return _values.TryGetValue(name, out var value) ? (T)value : default(T);
		}

		protected bool Set<T>(string name, T value)
		{
			return SetValue(name, value);
		}

		/// <summary>
		/// Sets the value of the calling property.
		/// </summary>
		protected bool Set<T>(T value, [CallerMemberName] string propertyName = null)
		{
			return SetValue(propertyName, value);
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}

		private bool SetValue<T>(string name, T value)
		{
			if (_values.TryGetValue(name, out var old) && EqualityComparer<T>.Default.Equals((T)old, value))
			{
				return false;
			}

			_values[name] = value;
			OnPropertyChanged(name);
			return true;
		}

		public void OnPropertyChanged([CallerMemberName] string name = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

			if (name != null && Dependents.TryGetValue(name, out var dependents))
			{
				foreach (var dependent in dependents)
				{
					OnPropertyChanged(dependent);
				}
			}
		}

		/// <summary>
		/// The properties that depend upon each property, read once from the attributes.
		/// </summary>
		private Dictionary<string, List<string>> Dependents
		{
			get
			{
				if (_dependents == null)
				{
					_dependents = new Dictionary<string, List<string>>();
					foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					{
						foreach (DependsUponAttribute dependsUpon in property.GetCustomAttributes(typeof(DependsUponAttribute), true))
						{
							if (!_dependents.TryGetValue(dependsUpon.DependencyName, out var names))
							{
								_dependents[dependsUpon.DependencyName] = names = new List<string>();
							}
							names.Add(property.Name);
						}
					}
				}

				return _dependents;
			}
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
