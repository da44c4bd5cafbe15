/*
 * Creates a message details window owned by a messages view part.
 */
namespace Garletor.TranslationStudio.Editor.Messages
{
	interface IMessageDetailsWindowFactory
	{
		IMessageDetailsWindow Create(MessagesViewPart owner);
	}
}
