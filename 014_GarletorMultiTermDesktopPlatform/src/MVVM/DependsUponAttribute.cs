using System;

namespace Garletor.MultiTerm.Desktop.Platform.MVVM
{
	/// <summary>
	/// Marks a view model property whose value follows another property: a change of that property
	/// is announced for this one too.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DependsUponAttribute : Attribute
	{
		public DependsUponAttribute(string propertyName)
		{
			PropertyName = propertyName;
		}

		public string PropertyName { get; }
	}
}
