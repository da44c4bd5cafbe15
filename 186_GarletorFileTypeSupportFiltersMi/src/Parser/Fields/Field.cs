namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    /// <summary>
    /// This class stores a representation of a field.
    /// Contains a Type and the Text value of the field.
    /// Text value is encapsulated into placeholder so it can be locked without errors.
    /// </summary>
    internal class Field
    {
        /// <summary>
        /// The type is used as metadata into placeholders.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The text value of the field.
        /// </summary>
        public string Value { get; set; }
    }
}
