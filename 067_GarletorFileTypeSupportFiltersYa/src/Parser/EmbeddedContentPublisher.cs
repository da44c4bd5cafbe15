/*
 * Decides whether a parsed YAML node's text should go to another file-type processor and, if so,
 * passes that text on as a UTF-8 stream. GetEmbeddedProcessorIdForNode derives a file type ID, or
 * null, from the embedded-content settings. PublishContent sends the node's value with that ID to
 * the sub-content callback given at construction, so callers ask for the ID first and publish only
 * on a non-null result.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
{
    internal class EmbeddedContentPublisher
    {
        private readonly EmbeddedContentSettings _settings;
        private readonly Action<ProcessSubContentEventArgs> _processSubContent;

        public EmbeddedContentPublisher(
            EmbeddedContentSettings settings,
            Action<ProcessSubContentEventArgs> processSubContent)
        {
            _settings = settings;
            _processSubContent = processSubContent;
        }

        /// <summary>
        /// Checks run in a fixed order: the master switch, then the literal/folded shortcut, then
        /// parser rules. A literal node with the shortcut on gets the shared ID even if a rule
        /// matches its path, while a plain node falls through to the rules.
        /// </summary>
        public string GetEmbeddedProcessorIdForNode(ParsedNode node, ParserRule rule)
        {
            if (!_settings.EnableEmbeddedContentProcessing)
            {
                return null;
            }

            // Just use scalar-type ID if flag set
            if (_settings.ProcessLiteralAndFoldedScalars)
            {
                if (node.Type == Common.NodeType.Folded || node.Type == Common.NodeType.Literal)
                {
                    return _settings.FileTypeIdForLiteralAndFoldedScalars;
                }
            }

            // Otherwise check rules
            if (_settings.UseParserRules)
            {
                // The first rule whose ParserRule equals rule.Path wins; with no match the result
                // is null and the node is handled as ordinary text.
                return _settings.EmbeddedProcessorRules.FirstOrDefault(r => r.ParserRule == rule.Path)?.FileTypeId;
            }

            return null;
        }

        public void PublishContent(ParsedNode currentNode, string fileTypeId)
        {
            // The stream is disposed after the handler returns, so the handler must consume it
            // synchronously. Its position is reset to the start after writing.
            using (var utf8Stream = new MemoryStream())
            {
                // Encoding.UTF8.GetBytes adds no byte-order mark, so the stream holds only the
                // value's bytes.
                byte[] contentBytes = Encoding.UTF8.GetBytes(currentNode.Value);
                utf8Stream.Write(contentBytes, 0, contentBytes.Length);
                utf8Stream.Position = 0;
                _processSubContent(new ProcessSubContentEventArgs(fileTypeId, utf8Stream));
            }
        }
    }
}
