using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;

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
		private Dictionary<string, ConventionCommand> _commands;
		private const string ExecutePrefix = "Execute_";
		private const string CanExecutePrefix = "CanExecute_";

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
			return Set<T>(GetName(property), value);
		}

		/// <summary>
		/// The value of the calling property (or of the named one).
		/// </summary>
		protected T Get<T>([CallerMemberName] string name = null)
		{
			return _values.TryGetValue(name, out var value) ? (T)value : default(T);
		}

		/// <summary>
		/// Sets the named property's value (the property expression's Set comes here too, so a view model may follow every change).
		/// </summary>
		protected virtual bool Set<T>(string name, T value)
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

		/// <summary>
		/// Announces the property the expression names.
		/// </summary>
		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			OnPropertyChanged(GetName(property));
		}

		/// <summary>
		/// Announces a property whose value changed without its setter (and the properties that depend upon it).
		/// </summary>
		protected void NotifySet(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// The command NAME of the view model: it runs the view model's public Execute_NAME method and
		/// is enabled while its public CanExecute_NAME method, when it has one, returns true. Null when
		/// the view model has no Execute_NAME method.
		/// </summary>
		public ICommand GetCommand(string name)
		{
			if (_commands == null)
			{
				_commands = new Dictionary<string, ConventionCommand>();
			}

			if (!_commands.TryGetValue(name, out var command))
			{
				var execute = GetType().GetMethod(ExecutePrefix + name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
				if (execute == null)
				{
					return null;
				}

				var canExecute = GetType().GetMethod(CanExecutePrefix + name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
				_commands[name] = command = new ConventionCommand(this, execute, canExecute);
			}

			return command;
		}

		/// <summary>
		/// Tells those bound to the command whose CanExecute_NAME method is named so that whether it is
		/// enabled may have changed.
		/// </summary>
		protected void RaiseCanExecuteChangedEvent(string canExecuteMethodName)
		{
			var name = canExecuteMethodName.StartsWith(CanExecutePrefix, StringComparison.Ordinal)
				? canExecuteMethodName.Substring(CanExecutePrefix.Length)
				: canExecuteMethodName;
			if (_commands != null && _commands.TryGetValue(name, out var command))
			{
				command.RaiseCanExecuteChanged();
			}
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

		/// <summary>
		/// A command over a view model's Execute_NAME and CanExecute_NAME methods.
		/// </summary>
		private sealed class ConventionCommand : ICommand
		{
			private readonly object _target;
			private readonly MethodInfo _execute;
			private readonly MethodInfo _canExecute;

			public ConventionCommand(object target, MethodInfo execute, MethodInfo canExecute)
			{
				_target = target;
				_execute = execute;
				_canExecute = canExecute;
			}

			public event EventHandler CanExecuteChanged;

			public bool CanExecute(object parameter)
			{
				return _canExecute == null || (bool)_canExecute.Invoke(_target, null);
			}

			public void Execute(object parameter)
			{
				_execute.Invoke(_target, null);
			}

			public void RaiseCanExecuteChanged()
			{
				CanExecuteChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
