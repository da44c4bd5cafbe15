/*
 * Pairs a typed value with the display text shown for it in a ComboBox list.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.WinUI
{
    internal class ComboboxItem<T>
    {
        public T Value { get; set; }
        public string Description { get; set; }
        public ComboboxItem(T value, string description)
        {
            Value = value;
            Description = description;
        }
        /// <summary>
        /// The ComboBox shows this text for the item.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
