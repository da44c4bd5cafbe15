namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// Makes the details window of the messages view.
	/// </summary>
	internal class MessageDetailsWindowFactory : IMessageDetailsWindowFactory
	{
		public IMessageDetailsWindow Create(MessagesViewPart owner)
		{
			return new MessageDetailsWindow(owner);
		}
	}
}
