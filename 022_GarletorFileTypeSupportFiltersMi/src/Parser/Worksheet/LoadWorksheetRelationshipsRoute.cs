/*
 * Copies a worksheet's relationships into a per-sheet store. CanHandle accepts every
 * PreProcessWorksheet message. Handle reads the relationships for the sheet's path through
 * RelationshipsFileProcessor. It then stores each relationship it enumerates in
 * WorksheetRelationshipsContext under the sheet's id, with one StoreRelationship call per
 * relationship. If the enumeration yields nothing, nothing is stored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class LoadWorksheetRelationshipsRoute : IRoute<PreProcessWorksheet>
	{
		private readonly WorksheetRelationshipsContext _worksheetRelationshipsContext;

		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

		public LoadWorksheetRelationshipsRoute(WorksheetRelationshipsContext worksheetRelationshipsContext, RelationshipsFileProcessor relationshipsFileProcessor)
		{
			_worksheetRelationshipsContext = worksheetRelationshipsContext;
			_relationshipsFileProcessor = relationshipsFileProcessor;
		}

		public bool CanHandle(PreProcessWorksheet preProcessWorksheet)
		{
			return true;
		}

		public void Handle(PreProcessWorksheet preProcessWorksheet)
		{
			string path = preProcessWorksheet.Reference.Path;
			uint sheetId = preProcessWorksheet.Reference.SheetId;
			Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships.Relationships relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(path);
			foreach (Relationship item in relationships.EnumerateRelationships())
			{
				_worksheetRelationshipsContext.StoreRelationship(sheetId, item);
			}
		}
	}
}
