/*
 * Drops empty mq:commitinfos elements while a trans-unit is processed. CanConsume accepts only a
 * self-closing mq:commitinfos start tag inside trans-unit scope, and Consume writes nothing for
 * it.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class IgnoreEmptyCommitInfosConsumer : ICanConsume<XmlNodeParsed>
    {
        #region Fields
        private readonly ProcessingScope _scope;
        private readonly WriterProcessingContext _context;
        #endregion

        #region Constructors
    
        public IgnoreEmptyCommitInfosConsumer(WriterProcessingContext context, ProcessingScope scope)
        {
            _context = context;
            _scope = scope;
        }
        #endregion


        #region Methods
        public bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (!_scope.IsInScope("trans-unit"))
            {
                return false;
            }

            if (message.NodeType != XmlNodeType.Element)
            {
                return false;
            }

            // A commitinfos element with children fails here and is left to other consumers, so
            // only the empty form is discarded.
            if (!message.IsEmptyElement)
            {
                return false;
            }

            // The match is ordinal and includes the mq prefix, so a different prefix or casing
            // does not match.
            if (!"mq:commitinfos".Equals(message.Name, StringComparison.Ordinal))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaving this empty is what removes the node: nothing is written for it.
        /// </summary>
        public void Consume(XmlNodeParsed message)
        {

        }
        #endregion
    }
}
