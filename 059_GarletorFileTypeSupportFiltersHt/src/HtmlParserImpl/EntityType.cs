namespace Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl
{
    /// <summary>
    /// What a piece of an HTML document is.
    /// </summary>
    internal enum EntityType
    {
        StartTag,
        EndTag,
        Text,
        Comment,
        ServerSideScript
    }
}
