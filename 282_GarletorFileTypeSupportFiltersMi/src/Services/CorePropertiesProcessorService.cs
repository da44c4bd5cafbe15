/*
 * Parses docProps\core.xml from the extracted package through a new DocumentParser. The parser is
 * wired to the shared dispatcher and the relationship parser context. If the file does not exist,
 * nothing happens. After a parse, the dispatcher's routes are cleared, so routes registered for
 * this part do not stay in the shared dispatcher.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
	internal class CorePropertiesProcessorService
	{
		private readonly SharedContext _sharedContext;
		private readonly IFileService _fileService;
		private readonly IDispatcher _dispatcher;
		private readonly RelationshipParserContext _relationshipParserContext;
		private DocumentParser _textParser;

		public CorePropertiesProcessorService(SharedContext sharedContext, IFileService fileService, IDispatcher dispatcher, RelationshipParserContext relationshipParserContext)
		{
			_sharedContext = sharedContext;
			_fileService = fileService;
			_dispatcher = dispatcher;
			_relationshipParserContext = relationshipParserContext;
		}

		public virtual void ParseFile()
		{
			var coreXmlTargetFilePath = Path.Combine(_sharedContext.ExtractedArchivePath, @"docProps\core.xml");
			if (_fileService.GetFileInfo(coreXmlTargetFilePath).Exists)
			{
				var inputStream = _fileService.Open(coreXmlTargetFilePath);
				// A new parser is created for each call and kept in the field, replacing any
				// earlier one.
				_textParser = new DocumentParser();
				_textParser.Initialize(inputStream, _dispatcher, _relationshipParserContext);
				_textParser.Parse();
				_dispatcher.ClearRoutes();
			}
		}
	}
}
