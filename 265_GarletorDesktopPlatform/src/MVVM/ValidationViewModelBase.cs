using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Garletor.Desktop.Platform.MVVM
{
	/// <summary>
	/// View model base whose properties are checked against their validation attributes; the
	/// errors found are kept per property and told to the bound views.
	/// </summary>
	public abstract class ValidationViewModelBase : ViewModelBase, INotifyDataErrorInfo
	{
		private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		/// <summary>
		/// A property with validation attributes is checked each time its value is set.
		/// </summary>
		protected ValidationViewModelBase()
		{
			PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName != null && ValidatedProperties.TryGetValue(e.PropertyName, out var property))
				{
					ValidateProperty(property.Name, property.GetValue(this));
				}
			};
		}

		private Dictionary<string, PropertyInfo> _validatedProperties;

		/// <summary>
		/// The properties with validation attributes, by name (the first of a name), found once.
		/// </summary>
		private Dictionary<string, PropertyInfo> ValidatedProperties => _validatedProperties ?? (_validatedProperties =
			GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(property => property.GetIndexParameters().Length == 0 && property.IsDefined(typeof(ValidationAttribute), true))
				.GroupBy(property => property.Name).ToDictionary(group => group.Key, group => group.First()));

		public bool HasErrors => _errors.Count > 0;

		public IEnumerable GetErrors(string propertyName)
		{
			if (string.IsNullOrEmpty(propertyName))
			{
				return _errors.Values.SelectMany(errors => errors).ToList();
			}

			return _errors.TryGetValue(propertyName, out var propertyErrors) ? propertyErrors : null;
		}

		/// <summary>
		/// Checks every property that has validation attributes; true when none has an error.
		/// </summary>
		public virtual bool Validate()
		{
			var valid = true;
			foreach (var property in ValidatedProperties.Values)
			{
				valid &= ValidateProperty(property.Name, property.GetValue(this));
			}

			return valid;
		}

		/// <summary>
		/// Drops the errors of every property.
		/// </summary>
		public virtual void ClearErrors()
		{
			foreach (var propertyName in _errors.Keys.ToList())
			{
				_errors.Remove(propertyName);
				OnErrorsChanged(propertyName);
			}
		}

		/// <summary>
		/// Checks the value a property would take against the property's validation attributes and
		/// keeps the errors found; true when there is none.
		/// </summary>
		protected bool ValidateProperty(string propertyName, object value)
		{
			var results = new List<ValidationResult>();
			var context = new ValidationContext(this) { MemberName = propertyName };
			var valid = Validator.TryValidateProperty(value, context, results);

			if (valid)
			{
				if (_errors.Remove(propertyName))
				{
					OnErrorsChanged(propertyName);
				}
			}
			else
			{
				_errors[propertyName] = results.Select(result => result.ErrorMessage).ToList();
				OnErrorsChanged(propertyName);
			}

			return valid;
		}

		protected void OnErrorsChanged(string propertyName)
		{
			ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
			OnPropertyChanged(nameof(HasErrors));
		}
	}
}
