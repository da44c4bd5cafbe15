/*
 * Single-letter codes for right and left alignment.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    internal static class AlignmentType
    {
        public const string Right = "r";
        public const string Left = "l";
    }
}
