using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// A copy of a unit with its source and target swapped, for a memory of the reverse language direction. The
	/// fields, id contexts and system fields are copied; the unit's id is not, so the copy is a new unit, nor are
	/// what was worked out from its source side (its text contexts and its fine-grained alignment).
	/// </summary>
	internal class ReversedTranslationUnit : TranslationUnit
	{
		public ReversedTranslationUnit(TranslationUnit tu)
			: base(tu)
		{
			SourceSegment = tu.TargetSegment?.Duplicate();
			TargetSegment = tu.SourceSegment?.Duplicate();
			ResourceId = null;
			Contexts = null;
			AlignmentData = null;
			AlignModelDate = null;
		}
	}
}
