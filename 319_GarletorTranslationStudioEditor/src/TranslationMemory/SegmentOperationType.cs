/*
 * Combinable segment operation flags; for example, RemoveComment | AcceptTrackChange is 3.
 */
using System;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

[Flags]
public enum SegmentOperationType
{
		None = 0,
		RemoveComment = 1,
		AcceptTrackChange = 2,
		RejectTrackChange = 4
}
