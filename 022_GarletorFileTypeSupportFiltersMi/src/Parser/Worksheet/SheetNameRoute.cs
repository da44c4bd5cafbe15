/*
 * Emits a sheet's name as a paragraph unit of its own. Handle builds the unit without context
 * info, attaches the context and structure info stored in ContextInfoContext, and adds the name as
 * source text. It then records the sheet id and relative path as metadata and passes the unit to
 * the content handler. A sheet whose reference has a null or empty name produces no unit.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	/// <summary>
	/// Before a sheet is read, outputs its name as a paragraph unit of its own, in the sheet's
	/// context, marked with the sheet's id for the writer to rename the sheet.
	/// </summary>
	internal class SheetNameRoute : IRoute<PreProcessWorksheet>
	{
		/// <summary>
		/// This is a factory rather than a handler: the content handler is fetched on each Handle
		/// call, not fixed when the route is built.
		/// </summary>
		private readonly Func<IBilingualContentHandler> _contentHandler;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly ContextInfoContext _contextInfoContext;

		public SheetNameRoute(Func<IBilingualContentHandler> contentHandler, GarletorFrameworkService garletorFrameworkService,
			ContextInfoContext contextInfoContext)
		{
			_contentHandler = contentHandler;
			_garletorFrameworkService = garletorFrameworkService;
			_contextInfoContext = contextInfoContext;
		}

		public bool CanHandle(PreProcessWorksheet preProcessWorksheet)
		{
			return !string.IsNullOrEmpty(preProcessWorksheet.Reference.Name);
		}

		public void Handle(PreProcessWorksheet preProcessWorksheet)
		{
			var reference = preProcessWorksheet.Reference;
			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
			// The context comes from whatever ContextInfoContext has stored at this moment, so the
			// routes that store the sheet's context must run before this one.
			_contextInfoContext.AddStoredContextAndStructureInfoToParagraphUnit(paragraphUnit);
			paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(reference.Name));
			// Invariant culture keeps the id independent of the machine's locale; for example,
			// sheet id 12 is always written as "12".
			paragraphUnit.SetDefaultContextMetadata(WorksheetConstants.SheetNameParagraphUnitSheetIdMetaKey,
				reference.SheetId.ToString(CultureInfo.InvariantCulture));
			// The relative path is stored next to the id, so the unit identifies both the sheet
			// and its part.
			paragraphUnit.SetDefaultContextMetadata(WorksheetConstants.SheetRelativePathMetaKey, reference.RelativePath);
			_contentHandler().ProcessParagraphUnit(paragraphUnit);
		}
	}
}
