/*
 * Writes translated file-info entries as sequences of Value tags. An entity matches when it lies
 * inside the current paragraph unit and that unit's last context is the file-info context.
 * Whitespace, comments and existing Value tags inside the entry are marked handled and dropped.
 * Any other entity triggers writing the current unit's text as 69-character Value chunks, then
 * advances the shared paragraph cursor. That text is capped at 30000 characters, with a warning
 * when it is cut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteFileInfoEntryRoute : FilterRoute<MifEntity>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly EntityWriter _entityWriter;
        private readonly Lazy<INativeOutputFileProperties> _outputProperties;
        private readonly ParagraphTextVisitor _paragraphTextVisitor;
        private readonly IBilingualContentMessageReporter _messageReporter;

        public WriteFileInfoEntryRoute(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter,
            Lazy<INativeOutputFileProperties> outputProperties, ParagraphTextVisitor paragraphTextVisitor,
            IBilingualContentMessageReporter messageReporter)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _outputProperties = outputProperties;
            _paragraphTextVisitor = paragraphTextVisitor;
            _messageReporter = messageReporter;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var entityInsideFileInfoEntry = _paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location);
            if (!entityInsideFileInfoEntry)
            {
                return false;
            }
            var currentParaAncestorName = GetBaseContextName(_paragraphUnitContext.CurrentParagraphUnit);

            return currentParaAncestorName == FilterConstants.CustomContextInfos.FileInfo.Name;
        }

        protected override void Handle(MifEntity message)
        {
            // Dropping the source Value tags lets the translated Values written below replace them
            // rather than appear beside them.
            if (message.Type == EntityType.Whitespace || message.Type == EntityType.Comment || message.Name == "Value")
            {
                message.IsHandled = true;
                return;
            }

            // The entity that triggers the write is not marked handled, so the copy route can
            // still write it.
            WriteCurrentParagraphContent();
            _paragraphUnitContext.GoToNextParagraph();
        }

        private string GetBaseContextName(GarletorParagraphUnit paragraph)
        {
            // Any missing link in this chain yields null, and null never equals the file-info
            // name, so such units are not matched.
            var contexts = paragraph?.ParagraphUnit?.Properties?.Contexts?.Contexts;

            return contexts?.LastOrDefault()?.DisplayName;
        }

        private void WriteCurrentParagraphContent()
        {
            var paragraphContent = GetParagraphUnitContent();

            // Over-long content is cut to its first 30000 characters, and the warning names the
            // unit's default context.
            if (paragraphContent.Length > 30000)
            {
                paragraphContent = paragraphContent.Substring(0, 30000);
                _messageReporter.ReportMessage(this, PluginResources.FileTypeDefinitionId, ErrorLevel.Warning,
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.Messages.FileInfoTooLongWarning,
                        _paragraphUnitContext.CurrentParagraphUnit.ParagraphUnit.DefaultContext().DisplayName), null);
            }

            // Split before escaping, so each escape sequence stays within a single Value
            // chunk.
            // Example: 150 characters give chunks of 69, 69 and 12.
            var chunks = SplitIntoChunks(paragraphContent, 69);
            foreach (var chunk in chunks)
            {
                // EscapeForMif gets false here, whereas the other writer routes pass true.
                _entityWriter.WriteQuotedLeafTagFollowedByNewLine("Value", chunk.EscapeForMif(false));
            }
        }

        private string GetParagraphUnitContent()
        {
            var paragraph = _paragraphUnitContext.GetParagraphContentToPublish(_outputProperties.Value);
            return _paragraphTextVisitor.CollectParagraphText(paragraph);
        }

        /// <summary>
        /// Yields consecutive substrings of at most maxSize characters. An empty input yields none,
        /// so no Value tag is written. Example: 30000 characters give 434 chunks of 69 and a last
        /// one of 54.
        /// </summary>
        private IEnumerable<string> SplitIntoChunks(string input, int maxSize)
        {
            var currentPos = 0;
            while (currentPos < input.Length)
            {
                var length = Math.Min(maxSize, input.Length - currentPos);
                yield return input.Substring(currentPos, length);
                currentPos += length;
            }
        }
    }
}
