/*
 * Holds one message of the messages view that no verifier gave. All its values are set once by the
 * constructor and are read-only afterwards, except IsLocationValid, which starts true and can be
 * changed later.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// A message of the messages view that no verifier gave: one an operation or a translation provider reported.
	/// </summary>
	internal class Message : IMessage
	{
		public Message(ErrorLevel level, int id, ITranslatableDocument document, MessageKey key, string text, object source, string origin,
			IMessageLocation fromLocation, IMessageLocation uptoLocation)
		{
			Level = level;
			Id = id;
			Document = document;
			Key = key;
			Text = text;
			Source = source;
			Origin = origin;
			FromLocation = fromLocation;
			UptoLocation = uptoLocation;
			IsLocationValid = true;
		}

		public ErrorLevel Level { get; }

		public ITranslatableDocument Document { get; }

		public MessageKey Key { get; }

		/// <summary>
		/// A message with no document shows an empty document name.
		/// </summary>
		public string DocumentName => Document == null ? string.Empty : Document.Descriptor.Name;

		public int Id { get; }

		public string Text { get; }

		public object Source { get; }

		public string Origin { get; }

		public IMessageLocation FromLocation { get; }

		public IMessageLocation UptoLocation { get; }

		public bool IsLocationValid { get; set; }

		/// <summary>
		/// Both values are fixed: it is never a verification message and has no message type, which
		/// IsMessageTypeIgnored treats as not ignored.
		/// </summary>
		public bool IsVerificationMessage => false;

		public string MessageType => null;
	}
}
