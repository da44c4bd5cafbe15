/*
 * Pairs a display name and an item type with a delegate that turns an item of type T into a
 * string; GetValue passes each item to that delegate.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Projects
{
	public class ExpanderItemModel<T>
	{
		public readonly ExpanderItemModelDelegate Value;

		public ExpanderItemModel(string name, ExpanderItemModelDelegate value, ExpanderItemModelType type)
		{
			Name = name;
			Value = value;
			Type = type;
		}

		public string Name { get; set; }

		/// <summary>
		/// Gets the value.
		/// </summary>
		public string GetValue(T file)
		{
			// The delegate runs on every call and nothing is cached.
			return Value(file);
		}
		
		public ExpanderItemModelType Type { get; set; }

		public delegate string ExpanderItemModelDelegate(T file);
	}
}
