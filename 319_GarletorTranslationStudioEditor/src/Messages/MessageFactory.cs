/*
 * Builds editor messages and verification messages, numbering each from one shared static counter,
 * so numbers rise in creation order across both kinds.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Messages.Verification;

namespace Garletor.TranslationStudio.Editor.Messages
{
    internal static class MessageFactory
    {
        /// <summary>
        /// Next number to hand out; the first message gets 1, the next 2, and so on.
        /// </summary>
        private static volatile int _count = 1;

        public static IMessage CreateMessage(ErrorLevel level, ITranslatableDocument document, MessageKey key, string text, object source, string origin, IMessageLocation fromLocation, IMessageLocation uptoLocation)
        {
            // The post-increment passes the current number, then advances the counter.
            return new Message(level, _count++, document, key, text, source, origin, fromLocation, uptoLocation);
        }

        public static IMessage CreateVerificationMessage(object source, MessageEventArgs messageEventArgs, MessageKey messageKey, ITranslatableDocument document)
        {
            return new VerificationMessage(_count++, source, messageEventArgs, messageKey, document);
        }
    }
}
