using System;

namespace MideLix.API.UI
{
    /// <summary>
    /// A key with its modifiers, coded as Windows Forms codes them: the key in the low 16 bits, Shift,
    /// Control and Alt above.
    /// </summary>
    [Flags]
    public enum Keys
    {
        None = 0,
        KeyCode = 0xFFFF,
        Shift = 0x10000,
        Control = 0x20000,
        Alt = 0x40000
    }
}
