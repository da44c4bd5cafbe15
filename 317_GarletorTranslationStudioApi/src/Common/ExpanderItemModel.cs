/*
 * Holds a name and a type tag with a delegate that turns a T into text, read through GetValue.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public class ExpanderItemModel<T>
	{
		public string Name { get; set; }

		public delegate string ExpanderItemModelDelegate(T file);

		public readonly ExpanderItemModelDelegate Value;

		public string GetValue(T file)
		{
			// Runs the delegate passed to the constructor, which cannot be replaced afterwards
			// because Value is readonly.
			return Value(file);
		}

		public ExpanderItemModelType Type { get; set; }

		public ExpanderItemModel(string name, ExpanderItemModelDelegate value, ExpanderItemModelType type)
		{
			Name = name;
			Value = value;
			Type = type;
		}
	}
}
