/*
 * Returns the text after the last '=' in a marked span's reference, or null when there is none;
 * for example "x=7" gives "7", and a value without '=' is returned whole.
 */
using Localization.Xliff.OM.Core;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Extensions
{
	internal static class MarkedSpanExtensions
	{
		public static string GetReferencedNoteId(this MarkedSpan value)
		{
			return value.Reference?.Split('=').Last();
		}
	}
}
