/*
 * Values for GDI background mode: transparent or opaque text backgrounds.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum BackgroundMode : int
    {
        TRANSPARENT = 1,
        OPAQUE = 2,
    }
}
