/*
 * A message details window that can be shown, closed or brought to the front.
 */
namespace Garletor.TranslationStudio.Editor.Messages
{
	interface IMessageDetailsWindow
	{
		void Show();
		void Close();
		void BringToFront();
	}
}
