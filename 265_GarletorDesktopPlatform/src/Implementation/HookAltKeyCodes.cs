/*
 * Raises AltKeyCodes when Alt is held, keypad digits are typed, and Alt is then released. It does
 * this by watching key events from the HookManager singleton. The one lazily created instance
 * subscribes in its constructor, and its three flags track a single Alt press.
 */
using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation
{
	public sealed class HookAltKeyCodes
	{
		private static readonly Lazy<HookAltKeyCodes> _instance = new Lazy<HookAltKeyCodes>(() => new HookAltKeyCodes());
		private bool _altDown;
		private bool _altUp;

		private bool _isAltKeyCode;

		private HookAltKeyCodes()
		{
			Reset();
			HookManager.Instance.KeyDown += OnKeyDown;
			HookManager.Instance.KeyUp += OnKeyUp;
		}

		public static HookAltKeyCodes Instance => _instance.Value;

		public event EventHandler AltKeyCodes;

		private void OnKeyDown(object sender, KeyEventArgs keyEventArgs)
		{
			if ((keyEventArgs.Alt) && (!_altDown))
			{
				Reset();
				_altDown = true;
				AltKeyPressed();
			}
			else
			{
				// Holds only the result of the latest key press, so the event fires only if the
				// last key before Alt is released is NumPad0–NumPad9.
				_isAltKeyCode = keyEventArgs.KeyValue >= (int)Keys.NumPad0 &&
												 keyEventArgs.KeyValue <= (int)Keys.NumPad9;
			}
		}

		private void OnKeyUp(object sender, KeyEventArgs keyEventArgs)
		{
			// _altUp stops the same release from being handled twice, and Reset then rearms the
			// flags for the next Alt press.
			if ((!keyEventArgs.Alt) && (_altDown) && (!_altUp))
			{
				_altUp = true;
				AltKeyReleased();
				Reset();
			}
		}

		private void AltKeyPressed()
		{
			_isAltKeyCode = false;
		}

		private void AltKeyReleased()
		{
			if (_isAltKeyCode)
			{
				var handler = AltKeyCodes;
				if (handler != null)
					handler(null, EventArgs.Empty);
			}
		}

		private void Reset()
		{
			_altDown = false;
			_altUp = false;
			_isAltKeyCode = false;
		}
	}
}
