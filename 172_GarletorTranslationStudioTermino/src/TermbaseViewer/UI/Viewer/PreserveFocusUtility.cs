/*
 * Records which control has keyboard focus before the browser loads a page, and later gives focus
 * back to it. The fallback control is used when the focused window is not a .NET control.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
	internal class PreserveFocusUtility
	{
		private Control _saveFocusControl;

		/// <summary>
		/// An API used to keep the focus on an Garletor Studio editing control.
		/// </summary>
		/// <see cref="https://msdn.microsoft.com/en-us/library/windows/desktop/ms646265(v=vs.85).aspx"/>
		[DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
		static extern IntPtr GetFocus();

		public void PreserveFocus(Control defaultControl)
		{
			_saveFocusControl = GetFocusedControl();
			if (_saveFocusControl == null)
			{
				_saveFocusControl = defaultControl;
			}
		}

		public void RestoreFocus()
		{
			_saveFocusControl?.Focus();
		}

		/// <summary>
		/// GetFocus returns the focused window of the calling thread; FromHandle yields null for
		/// windows that are not .NET controls, including when there is no focus.
		/// </summary>
		private Control GetFocusedControl()
		{
			Control ctr = null;
			var focusedHwnd = GetFocus();
			if (focusedHwnd != IntPtr.Zero)
			{
				ctr = Control.FromHandle(focusedHwnd);
			}

			return ctr;
		}

	}

}
