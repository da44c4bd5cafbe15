/*
 * Flags the paragraph unit being built when its trans-unit contains a commit-infos element with
 * content, by storing metadata under MemoQConstants.COMMIT_INFOS_FOUND. It depends on the shared
 * ParserProcessingContext and on the builder's current paragraph unit. It therefore acts only
 * after the enclosing trans-unit has been opened and a paragraph unit exists.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Parser
{
    /// <summary>
    /// Notes that a trans-unit carries memoQ's version history (commit infos), so the writer keeps it
    /// and adds none of its own.
    /// </summary>
    internal class MemoQCommitInfosElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public MemoQCommitInfosElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            // A self-closing commit-infos element (IsEmptyElement) is ignored, so only an element
            // with content sets the flag.
            if (message.NodeType != XmlNodeType.Element || message.IsEmptyElement || !MemoQConstants.COMMIT_INFOS.Equals(message.Name, StringComparison.Ordinal))
            {
                return;
            }

            // A commit-infos element outside a trans-unit, or met before the paragraph unit is
            // created, leaves no trace.
            if (!_context.IsProcessingTransUnit || _builder.ContainersContext.CurrentParagraphUnit == null)
            {
                return;
            }

            // Convert.ToString(true) gives the text "True", which is the value stored for the
            // flag.
            _builder.ParagraphUnitBuilder.SetMetadata(MemoQConstants.COMMIT_INFOS_FOUND, Convert.ToString(true));
        }
    }
}
