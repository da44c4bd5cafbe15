/*
 * Writes the mq:percent attribute from the match percent of the current paragraph unit's first
 * segment pair, ignoring the parsed value. Consume always writes it and marks it consumed.
 * WriteIfNotConsumed writes nothing and clears the flag when it is set; otherwise it adds the
 * attribute only when the percent is non-zero.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class PercentAttributeSpecializedConsumer : ISpecializedAttributeConsumer
    {
        #region Fields
        private readonly XmlTextWriter _writer;
        private readonly WriterProcessingContext _context;
        private bool _consumed = false;
        private const byte NO_MATCH = 0;
        #endregion
        #region Constructors

        public PercentAttributeSpecializedConsumer(WriterProcessingContext context, XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }
        #endregion

        #region Methods
        public bool CanConsume(XmlNodeAttributeParsed attribute)
        {
            return "mq:percent".Equals(attribute.Name, StringComparison.Ordinal);
        }

        public void Consume(XmlNodeAttributeParsed attribute)
        {
            _consumed = true;
            byte percent = GetMatchPercent();
            WritePercentAttribute(percent);
        }

        public void WriteIfNotConsumed()
        {
            if (_consumed)
            {
                _consumed = false;
                return;
            }
            // Unlike Consume, this path skips 0, so an element without the attribute never gains
            // mq:percent="0".
            byte percent = GetMatchPercent();
            if (percent == NO_MATCH)
            {
                return;
            }

            WritePercentAttribute(percent);
        }

        /// <summary>
        /// Only the first segment pair counts, and having no pairs or no translation origin gives
        /// NO_MATCH (0). For example, a first pair whose origin has MatchPercent 85 yields 85,
        /// written as "85".
        /// </summary>
        internal byte GetMatchPercent()
        {
            var firstOrDefault = _context.CurrentParagraphUnit.SegmentPairs.FirstOrDefault();
            if (firstOrDefault == null)
            {
                return NO_MATCH;
            }
            var translationOrigin = firstOrDefault.Properties.TranslationOrigin;
            return translationOrigin == null ? NO_MATCH : translationOrigin.MatchPercent;
        }

        private void WritePercentAttribute(byte percent)
        {
            _writer.WriteAttributeString("mq:percent", Convert.ToString(percent));
        }
        #endregion
    }
}
