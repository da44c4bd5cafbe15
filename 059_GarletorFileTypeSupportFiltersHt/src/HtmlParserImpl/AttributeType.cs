namespace Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl
{
    /// <summary>
    /// Where an attribute of a tag comes from: the source document, or the writer (a direction or
    /// language attribute it adds).
    /// </summary>
    internal enum AttributeType
    {
        Original,
        NewAdded
    }
}
