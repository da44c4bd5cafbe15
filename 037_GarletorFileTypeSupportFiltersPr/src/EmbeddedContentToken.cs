namespace Garletor.FileTypeSupport.Filters.Processors
{
    internal enum EmbeddedContentTokenKind
    {
        Text,
        Placeholder,
        Content,
        StartTag,
        EndTag
    }

    /// <summary>
    /// A piece of text split by the embedded content rules: plain text, or text that becomes a tag.
    /// </summary>
    internal class EmbeddedContentToken
    {
        public EmbeddedContentToken(EmbeddedContentTokenKind kind, string value, MatchRule rule)
        {
            Kind = kind;
            Value = value;
            Rule = rule;
        }

        public static EmbeddedContentToken Text(string value) => new EmbeddedContentToken(EmbeddedContentTokenKind.Text, value, null);

        public EmbeddedContentTokenKind Kind { get; }

        public string Value { get; }

        public MatchRule Rule { get; }
    }
}
