/*
 * Declares one check that reports whether a given AlignmentData passes validation.
 */
using Garletor.Core.Processing.Alignment.Core;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl.AlignmentColumn
{
	interface ICardinalityValidator
	{
		bool IsValid(AlignmentData alignment);
	}
}
