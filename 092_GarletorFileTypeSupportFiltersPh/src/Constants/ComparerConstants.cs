/*
 * Shared comparison return values (-1, 1) and a tolerance of 5.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Constants
{
	internal static class ComparerConstants
	{
		public const int Tolerance = 5;
		public const int Smaller = -1;
		public const int Greater = 1;
	}
}
