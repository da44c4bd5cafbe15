namespace Garletor.TranslationStudio.Editor.TQA
{
    /// <summary>
    /// This class represents a ComboBoxItem.
    /// </summary>	
	public class ComboBoxItem
    {
        /// <summary>
        /// Pairs a display name with an identifier for combo box binding.
        /// </summary>
        public ComboBoxItem(string name, string id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; set; }

        public string Id { get; set; }

    }
}
