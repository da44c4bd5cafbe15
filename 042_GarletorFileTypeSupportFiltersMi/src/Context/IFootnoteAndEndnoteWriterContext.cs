/*
 * Extends the writer context with footnote and endnote paragraph units: checking whether any
 * exist, setting the current one, finding one by id, and switching the current one out and back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
	internal interface IFootnoteAndEndnoteWriterContext : IWriterContext
	{
		bool HasParagraphUnits();
		void SetCurrentParagraphUnit();
		IParagraphUnit GetParagraphById(string id);
		void SwitchCurrentParagraphWith(IParagraphUnit paragraphUnit);
		void SwitchBackParagraphUnit();
	}
}
