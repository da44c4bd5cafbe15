/*
 * Parses the word\settings.xml file of an extracted Word archive. ProcessFile opens the file
 * through the file service, pushes the nesting states that include the reference and comment
 * contexts, and feeds the stream to a new DocumentParser that routes elements to the dispatcher.
 * After parsing, the settings context is marked as processed and the pushed states are popped, so
 * the shared nesting state is restored to its state from before the call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using System.IO;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
  internal class SettingsFileProcessorService
  {
    private readonly SharedContext _sharedContext;
    private readonly SettingsContext _settingsContext;
    private readonly RelationshipParserContext _relationshipParserContext;
    private readonly NestingContextsService _nestingContextsService;
    private readonly IFileService _fileService;
    private readonly IDispatcher _dispatcher;

    private DocumentParser _textParser;

    #region Ctor

    public SettingsFileProcessorService(
      SharedContext sharedContext, SettingsContext settingsContext, RelationshipParserContext relationshipParserContext, IFileService fileService, NestingContextsService nestingContextsService, IDispatcher dispatcher)
    {
      _sharedContext = sharedContext;
      _settingsContext = settingsContext;
      _relationshipParserContext = relationshipParserContext;
      _fileService = fileService;
      _nestingContextsService = nestingContextsService;
      _dispatcher = dispatcher;
    }

    #endregion

    #region Public Methods

    public virtual void ProcessFile()
    {
      // The file name is fixed relative to the extracted archive root held in the shared context.
      string filePath = Path.Combine(_sharedContext.ExtractedArchivePath, "word\\settings.xml");
      var sourceDataAsStream = _fileService.Open(filePath);
      _textParser = new DocumentParser();
      // Pushed before Initialize and Parse so that every handler the dispatcher invokes during
      // parsing sees these nesting states; the matching pop at the end of the method restores
      // them.
      _nestingContextsService.PushStatesWithReferenceContextIncludingComments();
      _textParser.Initialize(sourceDataAsStream, _dispatcher, _relationshipParserContext);
      _textParser.Parse();
      // The settings file is marked as processed before the nesting states are popped.
      _settingsContext.MarkSettingsFileAsProcessed();
      _nestingContextsService.PopStatesWithReferenceContextIncludingComments();
    }

    #endregion
  }
}
