namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties
{
    /// <summary>
    /// A custom document property read from the custom properties part: its name and its value.
    /// </summary>
    internal class CustomDocumentProperty
    {
        public CustomDocumentProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }
}
