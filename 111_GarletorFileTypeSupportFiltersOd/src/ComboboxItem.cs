/*
 * Pairs a value of any type with display text; ToString returns only that text, so lists that
 * render items through ToString show the description.
 */
namespace Garletor.FileTypeSupport.Filters.Odf.WinUI
{
	class ComboboxItem<T>
	{
		public T Value { get; set; }
		public string Description { get; set; }

		public ComboboxItem(T value, string description)
		{
			Value = value;
			Description = description;
		}

		public static ComboboxItem<T> Create(T value, string description)
		{
			return new ComboboxItem<T>(value, description);
		}

		public override string ToString()
		{
			return Description;
		}
	}
}
