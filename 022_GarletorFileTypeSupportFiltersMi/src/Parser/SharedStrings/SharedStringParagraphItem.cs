/*
 * Pairs one shared string's parsed markup container with its CellParagraphFormatting, as two
 * settable properties with no checks or defaults.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringParagraphItem
	{
		#region Properties

		public IAbstractMarkupDataContainer SharedStringsMarkupContainer { get; set; }

		#endregion

		public CellParagraphFormatting ParagraphFormatting { get; set; }
	}
}
