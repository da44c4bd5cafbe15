using System;

namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// Raised by an edit control after its content was scrolled vertically.
	/// </summary>
	public class VScrollEventArgs : EventArgs
	{
	}
}
