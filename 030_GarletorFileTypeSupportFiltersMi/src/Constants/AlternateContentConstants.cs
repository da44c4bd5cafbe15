/*
 * Prefixed names of the markup-compatibility AlternateContent element and its Choice and Fallback
 * children, matched with the mc prefix as written.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class AlternateContentConstants
    {
        public const string AlternateContent = "mc:AlternateContent";
        public const string AlternateContentChoice = "mc:Choice";
        public const string AlternateContentFallback = "mc:Fallback";
    }
}
