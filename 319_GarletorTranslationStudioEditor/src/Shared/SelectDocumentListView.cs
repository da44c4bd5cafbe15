/*
 * A list view that cycles its selection with two configurable key combinations and hides its
 * parent form when a key is released. Key-down compares the pressed combination with NextKeys and
 * PreviousKeys and moves the selection forward or back, wrapping at either end. A key-up of Enter,
 * Escape or a modifier held in both combinations makes the parent invisible, and the parent must
 * be a Form.
 */
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Shared
{
	public class SelectDocumentListView : ListView
	{
		private Keys _nextKeys;
		private Keys _previousKeys;

		public SelectDocumentListView()
		{
		}

		protected override void OnKeyDown(KeyEventArgs keyEventArgs)
		{
			base.OnKeyDown(keyEventArgs);

			if (IsNextKeys(keyEventArgs))
				SelectNextItem();
			else if (IsPreviousKeys(keyEventArgs))
				SelectPreviousItem();
		}

		private bool IsNextKeys(KeyEventArgs keyEventArgs)
		{
			return Equals(keyEventArgs.KeyData, _nextKeys);
		}

		private bool IsPreviousKeys(KeyEventArgs keyEventArgs)
		{
			return Equals(keyEventArgs.KeyData, _previousKeys);
		}

		private void SelectNextItem()
		{
			int selectedIndex = GetNextSelectedIndex();
			SelectItem(selectedIndex);
		}

		private int GetNextSelectedIndex()
		{
			int selectedIndex = GetSelectedIndex();
			int nextIndex = selectedIndex + 1;
			// Past the last item wraps to the first: with 3 items and index 2 selected, 3 becomes
			// 0, and an empty list gives -1, which selects nothing.
			if (nextIndex >= Items.Count)
				nextIndex = Items.Count == 0 ? -1 : 0;
			return nextIndex;
		}

		private int GetSelectedIndex()
		{
			if (SelectedIndices.Count == 0)
				return -1;
			return SelectedIndices[0];
		}

		private void SelectItem(int selectedIndex)
		{
			if (selectedIndex > -1)
			{
				Items[selectedIndex].Selected = true;
				Items[selectedIndex].EnsureVisible();
			}
		}

		private void SelectPreviousItem()
		{
			int selectedIndex = GetPreviousSelectedIndex();
			SelectItem(selectedIndex);
		}

		private int GetPreviousSelectedIndex()
		{
			int selectedIndex = GetSelectedIndex();
			int nextIndex = selectedIndex - 1;
			// With nothing selected (-1) or the first item selected, this wraps to the last item;
			// an empty list yields -1.
			if (nextIndex < 0)
				nextIndex = Items.Count - 1;
			return nextIndex;
		}

		private const int WM_KEYUP = 0x101;
		private const int VK_RETURN = 13;
		private const int VK_SHIFT = 16;
		private const int VK_CONTROL = 17;
		private const int VK_MENU = 18;
		private const int VK_ESCAPE = 27;

		protected override void WndProc(ref Message message)
		{
			switch (message.Msg)
			{
				case WM_KEYUP:
					int keyCode = message.WParam.ToInt32();
					if (keyCode == GetHideKeyCode() || keyCode == VK_RETURN || keyCode == VK_ESCAPE)
					{
						if (!(Parent is Form))
							throw new ArgumentException("Parent must be derived from System.Windows.Forms");
						Parent.Visible = false;
					}
					break;
			}
			
			base.WndProc(ref message);
		}

		private int GetHideKeyCode()
		{
			// The first modifier held by both combinations decides the closing key, checked in the
			// order Control, Alt, Shift; for example Ctrl+Tab and Ctrl+Shift+Tab give Control.
			// Without a shared modifier, Enter is used.
			if (HasControlKey(_nextKeys) && HasControlKey(_previousKeys))
				return VK_CONTROL;
					
			if (HasAltKey(_nextKeys) && HasAltKey(_previousKeys))
				return VK_MENU;
			
			if (HasShiftKey(_nextKeys) && HasShiftKey(_previousKeys))
				return VK_SHIFT;
			
			return VK_RETURN;
		}

		private bool HasControlKey(Keys keys)
		{
			return (keys & Keys.Control) == Keys.Control;
		}

		private bool HasAltKey(Keys keys)
		{
			return (keys & Keys.Alt) == Keys.Alt;
		}

		private bool HasShiftKey(Keys keys)
		{
			return (keys & Keys.Shift) == Keys.Shift;
		}

		#region Public Properties

		public Keys NextKeys
		{
			get { return _nextKeys; }
			set { _nextKeys = value; }
		}

		public Keys PreviousKeys
		{
			get { return _previousKeys; }
			set { _previousKeys = value; }
		}

		#endregion
	}
}
