namespace Garletor.FileTypeSupport.Filters.Ttx
{
    /// <summary>
    /// The parser's settings as plain values, set by whoever creates the parser.
    /// </summary>
    public class ParserSettings : IParserSettings
    {
        public bool TreatInternalTagsAsPlaceholders { get; set; }

        public bool GenerateContexts { get; set; }

        public bool ConfirmTranslatedBelow100 { get; set; }

        public bool IncludeLeadingTrailingTags { get; set; }
    }
}
