/*
 * Supplies the mq:lastchangedtimestamp attribute for written elements, always with a value fixed
 * when the consumer is built. When the attribute is met in the input, Consume writes the stored
 * value instead of the parsed one and marks it consumed. WriteIfNotConsumed then writes the value
 * only for elements that lacked the attribute, and resets the flag so the next element starts
 * fresh.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class LastChangedTimestampAttributeSpecializedConsumer : ISpecializedAttributeConsumer
    {
        #region Fields
        private const string ATTRIBUTE_NAME = "mq:lastchangedtimestamp";
        private readonly XmlTextWriter _writer;
        private readonly string _timestampValue;
        private bool _consumed = false;
        #endregion

        #region Constructors
        public LastChangedTimestampAttributeSpecializedConsumer(XmlTextWriter xmlTextWriter, Func<string> timestamp)
        {
            _writer = xmlTextWriter;
            // The delegate runs once, so every element written by this instance gets the same
            // timestamp.
            _timestampValue = timestamp();
        }
        #endregion

        #region Methods
        public bool CanConsume(XmlNodeAttributeParsed attribute)
        {
            return ATTRIBUTE_NAME.Equals(attribute.Name, StringComparison.Ordinal);
        }

        public void Consume(XmlNodeAttributeParsed attribute)
        {
            _consumed = true;
            WriteTimestamp();
        }

        public void WriteIfNotConsumed()
        {
            if (_consumed)
            {
                _consumed = false;
                return;
            }

            WriteTimestamp();
        }

        private void WriteTimestamp()
        {
            _writer.WriteAttributeString(ATTRIBUTE_NAME, _timestampValue);
        }
        #endregion
    }
}
