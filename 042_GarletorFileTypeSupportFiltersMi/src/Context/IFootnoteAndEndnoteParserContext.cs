/*
 * Parser-side context that exposes the paragraph unit count, a current id set through SetId,
 * lookup by id, and a custom-mark flag.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
	internal interface IFootnoteAndEndnoteParserContext
	{
		int ParagraphUnitsCount { get; }
		void SetId(string id);
		List<IParagraphUnit> FindById(string id);
		bool IsCustomMark { get; set; }
		string CurrentId { get; }
	}
}
