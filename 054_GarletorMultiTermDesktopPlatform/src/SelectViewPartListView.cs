/*
 * Extends ListView so that configurable key combinations move the selection forward or backward
 * with wrap-around, and so that releasing a chosen key hides the parent form. OnKeyDown compares
 * the full KeyData, modifiers included, with NextKeys and PreviousKeys. WndProc watches WM_KEYUP
 * and hides the parent on Return, Escape, or a hide key derived from the modifiers both
 * combinations share. The parent must be a Form.
 */
using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    public class SelectViewPartListView : ListView
    {

        #region Public: Get/Set NextKeys

        /// <summary>
        /// Keys.None by default; a real keystroke's KeyData is never None, so nothing matches until
        /// a value is set.
        /// </summary>
        private Keys _nextKeys;

        public Keys NextKeys
        {
            get { return _nextKeys; }
            set { _nextKeys = value; }
        }

        #endregion

        #region Public: Get/Set PreviousKeys

        private Keys _previousKeys;

        public Keys PreviousKeys
        {
            get { return _previousKeys; }
            set { _previousKeys = value; }
        }

        #endregion

        #region OnKeyDown

        /// <summary>
        /// Base handling runs first, so ordinary list keys still work. NextKeys is checked before
        /// PreviousKeys, so if both are equal only forward moves happen.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs keyEventArgs)
        {
            base.OnKeyDown(keyEventArgs);

            if (IsNextKeys(keyEventArgs))
            {
                SelectNextItem();
                return;
            }

            if (IsPreviousKeys(keyEventArgs))
            {
                SelectPreviousItem();
                return;
            }
        }

        #endregion

        #region IsNextKeys Method

        /// <summary>
        /// KeyData includes modifiers, so with NextKeys set to Ctrl+Tab, pressing Ctrl+Shift+Tab
        /// does not match.
        /// </summary>
        private bool IsNextKeys(KeyEventArgs keyEventArgs)
        {
            return Equals(keyEventArgs.KeyData, _nextKeys);
        }

        #endregion

        #region IsPreviousKeys Method

        private bool IsPreviousKeys(KeyEventArgs keyEventArgs)
        {
            return Equals(keyEventArgs.KeyData, _previousKeys);
        }

        #endregion

        #region SelectNextItem Method

        private void SelectNextItem()
        {
            int nextSelectedIndex = GetNextSelectedIndex();
            SelectItem(nextSelectedIndex);
        }

        #endregion

        #region GetNextSelectedIndex Method

        /// <summary>
        /// With no selection, -1 + 1 gives 0. Moving past the end wraps around: with 3 items and
        /// index 2 selected, 3 &gt;= 3 gives 0. An empty list gives -1.
        /// </summary>
        private int GetNextSelectedIndex()
        {
            int selectedIndex = GetSelectedIndex();
            int nextSelectedIndex = selectedIndex + 1;
            if (nextSelectedIndex >= Items.Count)
            {
                nextSelectedIndex = Items.Count > 0 ? 0 : -1;
            }

            return nextSelectedIndex;
        }

        #endregion

        #region GetSelectedIndex Method

        private int GetSelectedIndex()
        {
            if (SelectedIndices.Count == 0)
            {
                return -1;
            }
            
            return SelectedIndices[0];            
        }

        #endregion

        #region SelectItem Method

        /// <summary>
        /// A negative index means there is nothing to select and is ignored; EnsureVisible scrolls
        /// the item into view.
        /// </summary>
        private void SelectItem(int selectedIndex)
        {
            if (selectedIndex > -1)
            {
                Items[selectedIndex].Selected = true;
                Items[selectedIndex].EnsureVisible();
            }
        }

        #endregion

        #region SelectPreviousItem Method

        private void SelectPreviousItem()
        {
            int previousSelectedIndex = GetPreviousSelectedIndex();                     
            SelectItem(previousSelectedIndex);
        }

        #endregion

        #region GetPreviousSelctedIndex

        /// <summary>
        /// No selection gives -2 and a selection at 0 gives -1. Both wrap to the last item, for
        /// example 4 for 5 items, or -1 for an empty list, which SelectItem ignores.
        /// </summary>
        private int GetPreviousSelectedIndex()
        {
            int selectedIndex = GetSelectedIndex();
            int previousSelectedIndex = selectedIndex - 1;
            if (previousSelectedIndex < 0)
            {
                previousSelectedIndex = Items.Count - 1;
            }

            return previousSelectedIndex;
        }

        #endregion

        /// <summary>
        /// Win32 message and virtual-key codes, compared against the raw message and its WParam.
        /// </summary>
        const int WM_KEYUP = 0x0101;
        const int VK_RETURN = 13;
        const int VK_SHIFT = 0x10;
        const int VK_CONTROL = 0x11;
        const int VK_MENU = 0x12;
        const int VK_ESCAPE = 27;

        #region WndProc

        protected override void WndProc(ref Message message)
        {
            int msg = message.Msg;
            switch (msg)
            {
                case WM_KEYUP:
                    {
                        // For WM_KEYUP, WParam carries the virtual-key code of the released key.
                        int keyCode = message.WParam.ToInt32();

                        //if the "Hide key" is released during the showing of the viewpart selection form. 
                        //OR the "Return key" or "ESC key" is released, close the forms
                        if ((keyCode == GetHideKeyCode()) || keyCode == VK_RETURN || keyCode == VK_ESCAPE)
                        {
                            // Throws when the list is not placed directly on a Form.
                            if (!(Parent is Form))
                            {
                                throw new ArgumentException("Parent must be derived from System.Windows.Forms");
                            }

                            Parent.Visible = false;
                        }
                        break;
                    }
            }

            // The base class still handles every message, including the key-up that hid the
            // parent.
            base.WndProc(ref message);
        }

        /// <summary>
        /// Picks a modifier present in both combinations, checked in the order Control, Alt, Shift.
        /// Example: Ctrl+Tab and Ctrl+Shift+Tab share Control, so releasing Ctrl hides the parent.
        /// With no shared modifier, Return is used, which already closes.
        /// </summary>
        private int GetHideKeyCode()
        {
            if ((HasControlKey(_nextKeys) && HasControlKey(_previousKeys)))
            {
                return VK_CONTROL;
            }
            else if ((HasAltKey(_nextKeys) && HasAltKey(_previousKeys)))
            {
                return VK_MENU;
            }
            else if ((HasShiftKey(_nextKeys) && HasShiftKey(_previousKeys)))
            {
                return VK_SHIFT;
            }
            return VK_RETURN;
        }

        /// <summary>
        /// Bit-mask test for one modifier flag within a combined Keys value.
        /// </summary>
        private bool HasControlKey(Keys keys)
        {
            return ((keys & Keys.Control) == Keys.Control);
        }

        private bool HasAltKey(Keys keys)
        {
            return ((keys & Keys.Alt) == Keys.Alt);
        }

        private bool HasShiftKey(Keys keys)
        {
            return ((keys & Keys.Shift) == Keys.Shift);
        }
        #endregion

    }
}
