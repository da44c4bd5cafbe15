using System;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Hands the key presses meant for a form's controls to a handler before the controls see
	/// them, so that keyboard shortcuts work whichever control has the focus. A press the handler
	/// takes goes no further.
	/// </summary>
	internal class GlobalKeysMessageFilter : IMessageFilter
	{
		private const int WmKeyDown = 0x0100;
		private const int WmSysKeyDown = 0x0104;

		private readonly Form _form;
		private readonly Func<Keys, bool> _onPreviewKeyDown;

		public GlobalKeysMessageFilter(Form form, Func<Keys, bool> onPreviewKeyDown)
		{
			_form = form;
			_onPreviewKeyDown = onPreviewKeyDown;
		}

		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WmKeyDown && m.Msg != WmSysKeyDown)
			{
				return false;
			}

			// Only presses in the form itself count; a dialog it opened keeps its own keys.
			var control = Control.FromChildHandle(m.HWnd);
			if (control == null || control.FindForm() != _form)
			{
				return false;
			}

			var keys = (Keys)(int)m.WParam & Keys.KeyCode;
			return _onPreviewKeyDown(keys | Control.ModifierKeys);
		}
	}
}
