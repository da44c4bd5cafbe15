using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Describes a translation unit that has had its TU or segment pair inserted or edited by the file editor.
	/// </summary>
	class ChangedTranslationUnit
	{
		public ChangedTranslationUnit(TuChangeType changeType, ITranslationUnitItem tu, TranslationUnit originalMemoryTu, IParagraphUnit pu)
		{
			ChangeType = changeType;
			Tu = tu;
			OriginalMemoryTu = originalMemoryTu;
			EditedParagraph = pu;
		}

		/// <summary>
		/// Whether the TU was edited in a existing segment pair, or a segment pair was inserted 
		/// </summary>
		public TuChangeType ChangeType { get; set; }

		public ITranslationUnitItem Tu { get; set; }

		/// <summary>
		/// The edited paragraph of text
		/// </summary>
		public IParagraphUnit EditedParagraph { get; set; }

		/// <summary>
		/// The memory version of this TU before it was edited - OK to be null for new TUs
		/// </summary>
		public TranslationUnit OriginalMemoryTu { get; set; }

		/// <summary>
		/// Runs once per edit: EditedParagraph is cleared afterwards, so a second call does nothing
		/// until a new paragraph is set.
		/// </summary>
		public void UpdateTusWithTextEdits()
		{
			if(EditedParagraph != null)
			{
				// update TU directly, will updated Tu.MemoryTranslationUnit
				Garletor.LanguagePlatform.Core.Segment sl =
					Garletor.LanguagePlatform.TranslationMemoryTools.TUConverter.BuildLinguaSegment(
						Tu.MemoryTranslationUnit.SourceSegment.Culture, 
                        EditedParagraph.GetSourceSegment(new SegmentId(1)), 
                        false);
				Tu.MemoryTranslationUnit.SourceSegment = sl;

				Garletor.LanguagePlatform.Core.Segment tl =
					Garletor.LanguagePlatform.TranslationMemoryTools.TUConverter.BuildLinguaSegment(
						Tu.MemoryTranslationUnit.TargetSegment.Culture,
                        EditedParagraph.GetTargetSegment(new SegmentId(1)), 
                        false);
				Tu.MemoryTranslationUnit.TargetSegment = tl;

				EditedParagraph = null;
			}
		}
	}
}
