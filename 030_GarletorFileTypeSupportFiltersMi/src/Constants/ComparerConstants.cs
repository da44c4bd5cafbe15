/*
 * Named comparison results -1, 0 and 1, for smaller, equal and greater.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class ComparerConstants
    {
        public const int Smaller = -1;
        public const int Equal = 0;
        public const int Greater = 1;
    }
}
