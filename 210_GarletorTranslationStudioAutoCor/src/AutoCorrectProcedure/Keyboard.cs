/*
 * Toggles Caps Lock by synthesizing a key press and release through the Win32 keybd_event call.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure
{
    static class Keyboard
    {
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        public static void SwitchCapsLockState()
        {
            // Flag 1 marks an extended key; 3 adds the key-up bit (2), so the pair forms one full
            // keystroke.
            keybd_event(0x14, 0x45, 1, (UIntPtr)0); //key down
            keybd_event(0x14, 0x45, 3, (UIntPtr)0); //key up
        }
    }
}
