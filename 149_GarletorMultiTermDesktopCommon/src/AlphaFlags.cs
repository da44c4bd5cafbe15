/*
 * Byte-sized blend flags naming source-over blending and per-pixel source alpha.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum AlphaFlags : byte
    {
        AC_SRC_OVER = 0x00,
        AC_SRC_ALPHA = 0x01
    }
}
