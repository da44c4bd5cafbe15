namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
    public enum RuleTagType
    {
        /// <summary>
        /// Zero is the default, so an unset field reads as NotSpecified.
        /// </summary>
        NotSpecified = 0,
        /// <summary>
        /// A rule that names no tag type; it is taken as structure.
        /// </summary>
        Default = NotSpecified,
        Structure,
        Inline
    }
}
