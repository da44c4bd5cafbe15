using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Writes the state-qualifier of a target from the translation origin of its segments, the
    /// reverse of the mapping the parser makes when it reads one: a 100% memory match is an exact
    /// match, a lower one a fuzzy match, machine translation a suggestion.
    /// </summary>
    internal class StateQualifierAttributeService
    {
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;

        public StateQualifierAttributeService(WriterProcessingContext context, XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }

        /// <summary>
        /// Acts only where the state itself is written; a target whose origin says nothing keeps
        /// the qualifier it has.
        /// </summary>
        public virtual void ProcessStateQualifierAttribute(XmlNodeParsed message)
        {
            if (!_context.ShouldUpdateTranslationState || string.IsNullOrEmpty(_context.SegmentConfirmationLevel))
            {
                return;
            }

            var qualifier = QualifierFromTranslationOrigin();
            if (qualifier == null)
            {
                return;
            }

            message.Attributes.RemoveAll(attribute => "state-qualifier".Equals(attribute.LocalName, StringComparison.Ordinal));
            _writer.WriteAttributeString("state-qualifier", qualifier);
        }

        private string QualifierFromTranslationOrigin()
        {
            var origin = _context.CurrentParagraphUnit?.SegmentPairs.FirstOrDefault()?.Properties.TranslationOrigin;
            if (origin == null || string.IsNullOrEmpty(origin.OriginType))
            {
                return null;
            }

            switch (origin.OriginType)
            {
                case "tm":
                case "document-match":
                    return origin.MatchPercent >= 100 ? "exact-match" : origin.MatchPercent > 0 ? "fuzzy-match" : null;
                case "mt":
                case "nmt":
                case "amt":
                    return "mt-suggestion";
                default:
                    return null;
            }
        }
    }
}
