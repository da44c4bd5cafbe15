/*
 * Provides the shared filter for consumers of text and whitespace nodes inside a trans-unit's
 * source, target or seg-source content. Consume is an empty virtual method, so derived classes
 * override it and call CanConsume. CanConsume checks ParserProcessingContext flags, then the
 * current container type, then the node type, then the whitespace settings, and rejects the node
 * at the first check that fails.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class SourceAndTargetTextElementConsumerBase : IConsume<XmlNodeParsed>
    {
        protected readonly ParserProcessingContext Context;
        protected readonly WhitespaceSettings WhitespaceSettings;
        /// <summary>
        /// Only these XML node types can pass the filter.
        /// </summary>
        private readonly List<System.Xml.XmlNodeType> _acceptedNodeTypes;
        /// <summary>
        /// Text whose current container is one of these types is rejected.
        /// </summary>
        private readonly List<ContainerType> _unacceptedContainerTypes;

        public SourceAndTargetTextElementConsumerBase(ParserProcessingContext context, WhitespaceSettings whitespaceSettings)
        {
            Context = context;
            WhitespaceSettings = whitespaceSettings;
            _acceptedNodeTypes = new List<System.Xml.XmlNodeType> { System.Xml.XmlNodeType.Whitespace, System.Xml.XmlNodeType.Text };
            _unacceptedContainerTypes = new List<ContainerType> { ContainerType.TagPair, ContainerType.Placeholder, ContainerType.SubFlow };
        }

        public virtual void Consume(XmlNodeParsed message)
        {
        }

        protected bool CanConsume(XmlNodeParsed message)
        {
            if (!Context.IsProcessingTransUnit)
            {
                return false;
            }

            if (Context.IsProcessingAltTrans)
            {
                return false;
            }

            // Text counts only while one of the three segment flags is set, for example between
            // <source> and </source>.
            if (!Context.IsProcessingSourceSegment && !Context.IsProcessingTargetSegment && !Context.IsProcessingSegSource)
            {
                return false;
            }

            if (_unacceptedContainerTypes.Contains(Context.ContainerHistory.Current))
            {
                return false;
            }

            if (!_acceptedNodeTypes.Contains(message.NodeType))
            {
                return false;
            }

            var whitespaceSettingsVerifier = new WhitespaceSettingsVerifier(WhitespaceSettings, Context);
            // Text nodes always pass. A whitespace node passes only when the verifier, built from
            // the settings and current context, reports that no normalization is required.
            return message.NodeType != System.Xml.XmlNodeType.Whitespace || !whitespaceSettingsVerifier.IsNormalizeRequired();
        }
    }
}
