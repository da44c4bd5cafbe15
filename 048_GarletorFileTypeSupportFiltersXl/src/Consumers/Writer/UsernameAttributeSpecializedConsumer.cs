/*
 * Supplies the username attribute with the user name obtained once when the consumer is built.
 * Consume writes that name in place of a parsed username attribute and sets a flag.
 * WriteIfNotConsumed adds the attribute only when the flag is clear, and otherwise resets the flag
 * so the next element starts unflagged.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Consumers.Writer
{
    internal class UsernameAttributeSpecializedConsumer : ISpecializedAttributeConsumer
    {
        #region Fields
        private const string ATTRIBUTE_NAME = "username";
        private readonly XmlTextWriter _writer;
        private readonly string _username;
        private bool _consumed;
        #endregion


        #region Constructors
        public UsernameAttributeSpecializedConsumer(XmlTextWriter writer, Func<string> currentUsername)
        {
            _writer = writer;
            _username = currentUsername();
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
            WriteUsernameAttribute();
        }

        public void WriteIfNotConsumed()
        {
            // If WriteIfNotConsumed is not called after a Consume, the flag stays set, and the
            // next element without the attribute gets none.
            if (_consumed)
            {
                _consumed = false;
                return;
            }

            WriteUsernameAttribute();
        }

        private void WriteUsernameAttribute()
        {
            _writer.WriteAttributeString(ATTRIBUTE_NAME, _username);
        }

        #endregion
    }
}
