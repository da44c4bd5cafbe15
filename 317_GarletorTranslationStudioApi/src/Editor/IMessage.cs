using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Encapsulates a programmatic description of a verification or exception message associated with a document.
	/// </summary>
	public interface IMessage
	{
		/// <summary>
		/// Gets the severity level of the message.
		/// </summary>
		Garletor.FileTypeSupport.Framework.NativeApi.ErrorLevel Level { get; }

		/// <summary>
		/// Gets the document that reported the message.
		/// </summary>
		ITranslatableDocument Document { get; }

		/// <summary>
		/// Gets the identifier of a <see cref="IMessage"/>.
		/// </summary>
		MessageKey Key { get; }	
	
		/// <summary>
		/// Gets the name of the document that reported the message.
		/// </summary>
		string DocumentName { get; }

		/// <summary>
		/// Gets the identifier of the <see cref="IMessage"/>. This is usually used to group related messages, for example kinds of errors.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Gets the message text, which may include relevant information and be returned as text and markup.
		/// </summary>
		string Text { get; }

		/// <summary>
		/// Gets an object that is the original source of the message.
		/// </summary>
		object Source { get; }

		/// <summary>
		/// Gets a localized text user can understand about the origin of the message.
		/// </summary>
		string Origin { get; }

		/// <summary>
		/// Gets a <see cref="IMessageLocation"/> that pinpoints the beginning of the text to which the message applies.
		/// </summary>
		IMessageLocation FromLocation { get; }

		/// <summary>
		/// Gets a <see cref="IMessageLocation"/> that pinpoints the end of the text to which the message applies.
		/// </summary>
		IMessageLocation UptoLocation { get; }

		/// <summary>
		/// Gets whether the message must be displayed in the Verification results area or as an Exception message.
		/// </summary>
		bool IsVerificationMessage { get; }

		/// <summary>
		/// Gets or sets a value indicating whether the message location is valid.
		/// </summary>
		bool IsLocationValid { get; set; }

		/// <summary>
		/// Gets the message type.
		/// </summary>
		string MessageType { get; }
	}
}
