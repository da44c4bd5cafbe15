using System.IO;
using Garletor.FileTypeSupport.Filters.Json.Context;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure;
using Newtonsoft.Json;

namespace Garletor.FileTypeSupport.Filters.Json.Parser
{
    /// <summary>
    /// Reads the document in one pass and pushes each string value, with its escaped path and its
    /// place in the text, to the token consumer.
    /// </summary>
    internal class JsonTokenProducer
    {
        private readonly IJsonTokenConsumer _jsonTokenConsumer;
        private readonly JsonParserContext _jsonParserContext;
        private readonly ProgressNotifier _progressNotifier;

        public JsonTokenProducer(IJsonTokenConsumer jsonTokenConsumer, JsonParserContext jsonParserContext, ProgressNotifier progressNotifier)
        {
            _jsonTokenConsumer = jsonTokenConsumer;
            _jsonParserContext = jsonParserContext;
            _progressNotifier = progressNotifier;
        }

        /// <summary>
        /// Property names, numbers, booleans and nulls are structure and stay as they are; dates are
        /// read as the text they are written in.
        /// </summary>
        public void ProduceTokens(TextReader input, int lineCount)
        {
            using (var reader = new JsonTextReader(input) { DateParseHandling = DateParseHandling.None })
            {
                while (reader.Read())
                {
                    if (reader.TokenType != Newtonsoft.Json.JsonToken.String)
                    {
                        continue;
                    }

                    _jsonTokenConsumer.ReceiveToken(new JsonToken
                    {
                        Path = JsonPathEscapingHelper.EscapeIfNeeded(reader.Path),
                        Value = (string)reader.Value,
                        DocumentStructureInformation = _jsonParserContext.ParserSettings.DocumentStructureInformation,
                        LineNumber = reader.LineNumber,
                        LinePosition = reader.LinePosition
                    });

                    if (lineCount > 0)
                    {
                        _progressNotifier.ReportProgress((byte)(100L * reader.LineNumber / lineCount));
                    }
                }
            }
        }
    }
}
