namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules
{
    public enum RuleTagType
    {
        /// <summary>
        /// Zero is the default, so an unset field reads as NotSpecified.
        /// </summary>
        NotSpecified = 0,
        Structure,
        Inline
    }
}
