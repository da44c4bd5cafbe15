namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// A converter that reads formatting from the document's attributes and writes it back into tags.
    /// </summary>
    interface IFormattingConverter : IFormattingToStringConverter, IFormattingFromStringConverter
    {
    }
}
