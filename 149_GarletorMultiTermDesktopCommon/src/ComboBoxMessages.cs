/*
 * Win32 combo-box message number, given in decimal: 343 is 0x157.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum ComboBoxMessages : int
    {
        CB_GETDROPPEDSTATE = 343,
    }
}
