/*
 * Result codes a WM_MENUCHAR handler returns in the high word.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum MenuCharReturnValues : int
    {
        MNC_IGNORE = 0,
        MNC_CLOSE = 1,
        MNC_EXECUTE = 2,
        MNC_SELECT = 3,
    }
}
