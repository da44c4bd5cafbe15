using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// Raises KeyDown and KeyUp for every key message the application's message loop handles,
	/// before any window sees it.
	/// </summary>
	internal sealed class HookManager : IMessageFilter
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_SYSKEYDOWN = 0x0104;
		private const int WM_SYSKEYUP = 0x0105;

		private static readonly Lazy<HookManager> _instance = new Lazy<HookManager>(() =>
		{
			var manager = new HookManager();
			Application.AddMessageFilter(manager);
			return manager;
		});

		private HookManager()
		{
		}

		public static HookManager Instance => _instance.Value;

		public event KeyEventHandler KeyDown;

		public event KeyEventHandler KeyUp;

		public bool PreFilterMessage(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_KEYDOWN:
				case WM_SYSKEYDOWN:
					KeyDown?.Invoke(this, new KeyEventArgs(KeyData(m)));
					break;
				case WM_KEYUP:
				case WM_SYSKEYUP:
					KeyUp?.Invoke(this, new KeyEventArgs(KeyData(m)));
					break;
			}

			// The messages always go on to their window.
			return false;
		}

		private static Keys KeyData(Message m)
		{
			return (Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys;
		}
	}
}
