/*
 * Common WinForms dialog surface: modal display over an owner, visibility, sizing and border
 * style, plus its own window as an IWin32Window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
	public interface IWinFormsDialog : IDisposable
	{
		DialogResult ShowDialog(IWin32Window owner);
		bool IsVisible { get; }
		Size Size { get; set; }
		Size MinimumSize { get; set; }
		FormBorderStyle FormBorderStyle { get; set; }

		IWin32Window NativeWindow { get; }
	}
}
