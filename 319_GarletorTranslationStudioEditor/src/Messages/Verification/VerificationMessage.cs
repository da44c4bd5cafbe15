/*
 * Wraps one verification result, raised as MessageEventArgs, in an IMessage tied to a document and
 * message key. The constructor copies level, text, origin and the from/upto locations out of the
 * event args, so those args must not be null. Only IsLocationValid can change afterwards.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Messages.Verification
{
    internal class VerificationMessage : IMessage
    {
        public VerificationMessage(int id, object source, MessageEventArgs messageEventArgs,
            MessageKey messageKey, ITranslatableDocument document)
        {
            Id = id;
            Source = source;
            MessageEventArgs = messageEventArgs;
            // ExtendedData is optional; when it is null, MessageType stays null instead of
            // throwing.
            MessageType = messageEventArgs.ExtendedData?.MessageType;
            Key = messageKey;
            Document = document;
            // Every message starts with a valid location; the public setter lets callers clear it
            // later.
            IsLocationValid = true;
            Level = messageEventArgs.Level;
            Text = messageEventArgs.Message;
            Origin = messageEventArgs.Origin;
            FromLocation = messageEventArgs.FromLocation;
            UptoLocation = messageEventArgs.UptoLocation;
        }

        public ErrorLevel Level { get; }

        public ITranslatableDocument Document { get; }

        public MessageKey Key { get; }

        /// <summary>
        /// A null document yields an empty name.
        /// </summary>
        public string DocumentName => Document == null ? string.Empty : Document.Descriptor.Name;

        public int Id { get; }

        public string Text { get; }

        public object Source { get; }

        public string Origin { get; }

        public IMessageLocation FromLocation { get; }

        public IMessageLocation UptoLocation { get; }

        public bool IsLocationValid { get; set; }

        public MessageEventArgs MessageEventArgs { get; }

        public bool IsVerificationMessage { get; } = true;

        public string MessageType { get; }
    }
}
