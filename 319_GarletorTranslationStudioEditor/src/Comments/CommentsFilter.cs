/*
 * Bit flags that select comments by severity, ActiveComments, and source or target side. Values
 * can be combined.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Comments
{
	[Flags]
	enum CommentsFilter
	{
		None = 0,
		ErrorComments = 1,
		WarningComments = 1 << 1,
		InfoComments = 1 << 2,
		ActiveComments = 1 << 3,
		SourceComments = 1 << 4,
		TargetComments = 1 << 5,

		/// <summary>
		/// All six bits together: 1+2+4+8+16+32 = 63.
		/// </summary>
		All = ErrorComments | WarningComments | InfoComments | ActiveComments | SourceComments | TargetComments
	}
}
