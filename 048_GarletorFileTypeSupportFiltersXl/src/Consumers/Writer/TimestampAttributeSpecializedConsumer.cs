/*
 * Supplies the timestamp attribute for written elements, using a value computed once at
 * construction. Consume writes the stored value in place of the parsed one and sets a flag.
 * WriteIfNotConsumed writes the value only if no Consume came first, and leaves the flag false
 * afterwards so each element is judged separately.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class TimestampAttributeSpecializedConsumer : ISpecializedAttributeConsumer
    {
        #region Fields
        private const string ATTRIBUTE_NAME = "timestamp";
        private readonly XmlTextWriter _writer;
        private readonly string _timestampValue;
        private bool _consumed = false;
        #endregion

        #region Constructors
        public TimestampAttributeSpecializedConsumer(XmlTextWriter xmlTextWriter, Func<string> timestamp)
        {
            _writer = xmlTextWriter;
            _timestampValue = timestamp();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Matching is ordinal on the full name, so only an unprefixed timestamp attribute matches.
        /// </summary>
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
