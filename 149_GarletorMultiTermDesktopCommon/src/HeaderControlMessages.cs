/*
 * Header control message numbers offset from HDM_FIRST.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public enum HeaderControlMessages : int
    {
        HDM_FIRST = 0x1200,
        HDM_GETITEMRECT = (HDM_FIRST + 7),
        /// <summary>
        /// For example HDM_HITTEST is 0x1200 + 6 = 0x1206.
        /// </summary>
        HDM_HITTEST = (HDM_FIRST + 6),
        HDM_SETIMAGELIST = (HDM_FIRST + 8),
        HDM_GETITEMW = (HDM_FIRST + 11),
        HDM_ORDERTOINDEX = (HDM_FIRST + 15),
    }
}
