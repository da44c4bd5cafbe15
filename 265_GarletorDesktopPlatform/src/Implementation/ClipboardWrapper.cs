using System.Windows.Forms;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// IClipboardWrapper over the Windows Forms clipboard; call it on the UI thread.
	/// </summary>
	internal class ClipboardWrapper : IClipboardWrapper
	{
		public void SetText(string text)
		{
			Clipboard.SetText(text);
		}
	}
}
