/*
 * Values -1, 0 and 1 stand for smaller, equal and greater comparison results.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Constants
{
    internal static class ComparerConstants
    {
        public const int Smaller = -1;
        public const int Equal = 0;
        public const int Greater = 1;
    }
}
