/*
 * Puts writing text to the clipboard behind an interface.
 */
namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IClipboardWrapper
	{
		void SetText(string text);
	}
}
