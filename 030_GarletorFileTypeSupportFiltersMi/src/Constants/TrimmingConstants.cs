/*
 * Pieces for shortening text: a marker for cut text, a two-part format string, and maximum lengths
 * for general, additional and diagram point text.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class TrimmingConstants
    {
        public const string More = "(...)";
        public const string Format = "{0}{1}";
        public const int MaxLength = 15;
        public const int AdditionalInformationMaxLength = 50;
        public const int DiagramPointAdditionalInformationMaxLength = 50;
    }
}
