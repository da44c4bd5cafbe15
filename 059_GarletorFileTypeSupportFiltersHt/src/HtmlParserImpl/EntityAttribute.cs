namespace Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl
{
    /// <summary>
    /// An attribute of a start tag, with the quote it was written with.
    /// </summary>
    internal class EntityAttribute
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public char Quote { get; set; } = '"';

        public AttributeType Type { get; set; }
    }
}
