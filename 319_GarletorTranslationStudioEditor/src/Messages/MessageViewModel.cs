using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// A row of the messages view: a message, with what the view shows of it and whether it is ignored.
	/// </summary>
	public class MessageViewModel
	{
		public MessageViewModel(IMessage message)
		{
			Message = message;
		}

		public IMessage Message { get; }

		public ErrorLevel Level => Message.Level;

		public string Text => Message.Text;

		public string Origin => Message.Origin;

		public string DocumentName => Message.DocumentName;

		/// <summary>
		/// Whether the message is ignored (shown only while ignored messages are).
		/// </summary>
		public bool IsIgnored { get; set; }
	}
}
