/*
 * Builds a lookup key for one segment by joining its paragraph unit id and segment id.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	public static class AutopropagateHelpers
	{
		public const string prefix = "@@P";
		public const string separator = "@@S";

		public static string GenerateKey(ParagraphUnitId pid, SegmentId sid)
		{
			// Ids "p1" and "3" give "@@Pp1@@S3".
			return prefix + pid.Id + separator + sid.Id;
		}
	}
}
