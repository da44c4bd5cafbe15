using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
	/// <summary>
	/// This route collects the paragraph units from non translatable paragraphs with table structure and adds them to docxWriterContext for further writer flow usage.
	/// </summary>
	/// <seealso cref="TableContentEntityOptimizeExportRoute"/>
	internal class CollectTableStructureParagraphUnitsRoute : IRoute<FileParagraphUnitFound>
	{
		private readonly TableWriterContext _tableWriterContext;

		public CollectTableStructureParagraphUnitsRoute(TableWriterContext tableWriterContext)
		{
			_tableWriterContext = tableWriterContext;

		}

		public bool CanHandle(FileParagraphUnitFound paragraphUnitFound)
		{
			return paragraphUnitFound.ParagraphUnit.DefaultContextContainsMetadata(TableConstants.IsNonTranslatableTableMetadaKey);
		}

		public void Handle(FileParagraphUnitFound paragraphUnitFound)
		{
			// Only the paragraph unit is stored, not the message. Later writer routes read it back
			// from the table context.
			_tableWriterContext.AddParagraphUnit(paragraphUnitFound.ParagraphUnit);
		}
	}
}
