namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents the visual tag type.
    /// </summary>
    public class VisualTagType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ImagePath is a plain string; nothing here checks that the file exists.
        /// </summary>
        public string ImagePath { get; set; }
    }
}
