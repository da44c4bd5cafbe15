/*
 * Extension checks on code pages and encodings used by the PO filter.
 */
using System.Text;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.PO.Helpers
{
    public static class EncodingExtensions
    {
        public static bool IsValidAndSupported(this Codepage codepage)
        {
            // A null code page counts as unusable instead of throwing.
            return codepage == null ? false : codepage.IsValid && codepage.IsSupported;
        }

        public static bool IsUtf8(this Encoding encoding)
        {
            // A null encoding throws here.
            return encoding.CodePage == 65001;
        }
    }
}
