/*
 * Handles the start of an XLIFF file element while parsing. Consume turns the file's notes into
 * framework comments and records the file id on the paragraph builder context. It then opens a
 * context-information scope named after the file and records whether the file sets xml:space to
 * preserve. That scope and that flag stay in force until FileTraversedConsumer leaves the scope
 * and clears the flag at the end of the same file.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Filters.Xliff2.Services.ContextProperties;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    internal class FileConsumer : Consumer<XliffElementMessage<File>>
    {
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly IContextInformationService _contextInformationService;
        private readonly IFileNotesService _fileNotesService;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IXliffElementAttributesService _xliffElementAttributesService;
        private readonly IWhitespaceNormalizationContext _normalizationContext;

        public FileConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IContextInformationService contextInformationService,
         IFileNotesService fileNotesService, IGarletorFrameworkService garletorFrameworkService, IXliffElementAttributesService xliffElementAttributesService, IWhitespaceNormalizationContext normalizationContext)
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _contextInformationService = contextInformationService;
            _fileNotesService = fileNotesService;
            _garletorFrameworkService = garletorFrameworkService;
            _xliffElementAttributesService = xliffElementAttributesService;
            _normalizationContext = normalizationContext;
        }

        protected override void Consume(XliffElementMessage<File> message)
        {
            var file = message.XliffElement;
            // Notes are converted before SetFileId runs, so each note's attributes are stored
            // against file.Id passed in directly rather than read from the context.
            BuildComments(file);
            _paragraphUnitBuilderContext.SetFileId(file.Id);
            var contextInfomationDisplayName = DetermineContextInformationDisplayName(file);
            _contextInformationService.EnterFileContext(contextInfomationDisplayName);
            // Only an explicit preserve sets the flag; an absent or default xml:space assigns
            // false, which overwrites whatever an earlier file left.
            _normalizationContext.XmlSpacePreserveExistsInFileElement = file.Space == Localization.Xliff.OM.Preservation.Preserve;
        }

        private void BuildComments(File file)
        {
            if (!file.HasNotes)
            {
                return;
            }
            // Comment storage is initialised only when the file has notes, so a file without notes
            // skips it entirely.
            _fileNotesService.InitializeComments();
            foreach (var note in file.Notes)
            {
                Severity severity = note.GetMappedSeverity();
                var comment = _garletorFrameworkService.CreateComment(note.Text, severity);
                _xliffElementAttributesService.SetNoteAttributesToMetaDataContainer(file.Id, note, comment);
                _fileNotesService.AddComment(comment);
            }
        }

        /// <summary>
        /// Prefers the original attribute. For example, original "src/a.resx" with id "f1" gives
        /// "src/a.resx", while an empty or missing original gives "f1".
        /// </summary>
        private static string DetermineContextInformationDisplayName(File file)
        {
            if (string.IsNullOrEmpty(file.Original))
            {
                return file.Id;
            }
            return file.Original;
        }
    }
}
