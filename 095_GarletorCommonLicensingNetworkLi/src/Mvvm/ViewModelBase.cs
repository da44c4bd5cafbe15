/*
 * Base for view models. SetField stores a value and raises PropertyChanged only when the type's
 * default equality finds a difference, and Dispose forwards to an overridable OnDispose hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Mvvm
{
	public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Returns whether the value changed, so callers can chain further work. Setting 5 over 5
		/// returns false and raises nothing.
		/// </summary>
		protected bool SetField<T>(ref T field, T value, string propertyName)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}

			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		/// <summary>
		/// Overrides of this method see only events sent through RaisePropertyChanged. SetField
		/// goes through the private string overload, which invokes the event directly.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) => PropertyChanged?.Invoke(this, e);

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		protected void RaisePropertyChanged(string propertyName) =>
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

		/// <summary>
		/// Calls to this method are dropped from builds where DEBUG is not defined.
		/// </summary>
		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		public void VerifyPropertyName(string propertyName)
		{
			var myPropInfo = TypeDescriptor.GetProperties(this)[propertyName];
		}

		public void Dispose()
		{
			OnDispose();
		}

		protected virtual void OnDispose()
		{
		}
	}
}
