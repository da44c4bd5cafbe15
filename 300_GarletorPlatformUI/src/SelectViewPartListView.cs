/*
 * A list view that moves its selection forward or backward on configurable key combinations and
 * hides its parent form when a hide key, Return or Escape is released. Key-down data is compared
 * exactly against NextKeys and PreviousKeys, and the selection wraps at either end. Key-up
 * messages are checked in WndProc, where the hide key comes from the modifier that both
 * combinations share.
 */
using System;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
    public class SelectViewPartListView : ListView
    {
        private const int WM_KEYUP = 0x0101;
        private const int VK_RETURN = 13;
        private const int VK_SHIFT = 16;
        private const int VK_CONTROL = 17;
        private const int VK_MENU = 18;
        private const int VK_ESCAPE = 27;

        public SelectViewPartListView()
        {
        }

        public Keys NextKeys { get; set; }

        public Keys PreviousKeys { get; set; }

        protected override void OnKeyDown(KeyEventArgs keyEventArgs)
        {
            base.OnKeyDown(keyEventArgs);

            if (IsNextKeys(keyEventArgs))
            {
                SelectNextItem();
            }
            else if (IsPreviousKeys(keyEventArgs))
            {
                SelectPreviousItem();
            }
        }

        private bool IsNextKeys(KeyEventArgs keyEventArgs)
        {
            // KeyData includes modifiers, so a combination such as Control|Tab matches only while
            // Control is held.
            return Equals(keyEventArgs.KeyData, NextKeys);
        }

        private bool IsPreviousKeys(KeyEventArgs keyEventArgs)
        {
            return Equals(keyEventArgs.KeyData, PreviousKeys);
        }

        private void SelectNextItem()
        {
            int nextSelectedIndex = GetNextSelectedIndex();
            SelectItem(nextSelectedIndex);
        }

        private int GetNextSelectedIndex()
        {
            int selectedIndex = GetSelectedIndex();
            int nextIndex = selectedIndex + 1;
            if (nextIndex >= Items.Count)
            {
                // Wraps to the first item, so with 3 items and index 2 selected, 3 becomes 0. An
                // empty list yields -1, which SelectItem ignores.
                nextIndex = Items.Count > 0 ? 0 : -1;
            }
            return nextIndex;
        }

        private int GetSelectedIndex()
        {
            if (SelectedIndices.Count == 0)
            {
                // With nothing selected, the next index becomes 0 and the previous index wraps to
                // the last item.
                return -1;
            }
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
            int previousSelectedIndex = GetPreviousSelectedIndex();
            SelectItem(previousSelectedIndex);
        }

        private int GetPreviousSelectedIndex()
        {
            int selectedIndex = GetSelectedIndex();
            int previousIndex = selectedIndex - 1;
            if (previousIndex < 0)
            {
                // With no selection, -1 - 1 = -2 also lands here and picks the last item. An empty
                // list gives -1, which SelectItem ignores.
                previousIndex = Items.Count - 1;
            }
            return previousIndex;
        }

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == WM_KEYUP)
            {
                // For WM_KEYUP, WParam holds the virtual-key code of the released key.
                int buttonCode = message.WParam.ToInt32();
                if (buttonCode == GetHideKeyCode() || buttonCode == VK_RETURN || buttonCode == VK_ESCAPE)
                {
                    // Hiding requires the list to sit directly on a form; any other parent throws
                    // instead.
                    if (!(Parent is Form))
                        throw new ArgumentException("Parent must be derived from System.Windows.Forms");

                    Parent.Visible = false;
                }
            }
            // Base processing still runs after hiding.
            base.WndProc(ref message);
        }

        private int GetHideKeyCode()
        {
            // If both combinations use Control, e.g. Control|Tab and Control|Shift|Tab, releasing
            // Control (code 17) hides the form. Control is checked before Alt and Shift.
            if (HasControlKey(NextKeys) && HasControlKey(PreviousKeys))
            {
                return VK_CONTROL;
            }
            if (HasAltKey(NextKeys) && HasAltKey(PreviousKeys))
            {
                return VK_MENU;
            }
            if (HasShiftKey(NextKeys) && HasShiftKey(PreviousKeys))
            {
                return VK_SHIFT;
            }
            // With no shared modifier the hide key is Return, which is already accepted, so only
            // Return and Escape hide.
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
    }
}
