/*
 * Handles parsed task-list messages by storing the parser's current inline index as context
 * metadata on the paragraph unit being built.
 */
using System.Globalization;
using Markdig.Extensions.TaskLists;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class TaskListConsumer : Consumer<Message<TaskList>>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;

        private readonly ParserContext _parserContext;
        public TaskListConsumer(ParagraphUnitContext paragraphUnitContext, ParserContext parserContext)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _parserContext = parserContext;
        }

        public override void Consume(Message<TaskList> message)
        {
            var paragraphUnit = _paragraphUnitContext.ParagraphUnit;

            // Without an open paragraph unit there is nothing to annotate, so the message is
            // dropped.
            if (paragraphUnit == null)
            {
                return;
            }

            // The invariant culture keeps the number's text the same on every machine, so an index
            // of 3 is stored as "3" under LeadingInlineIndex.
            paragraphUnit.SetDefaultContextMetadata("LeadingInlineIndex", _parserContext.InlineIndex.ToString(CultureInfo.InvariantCulture));
        }
    }
}
