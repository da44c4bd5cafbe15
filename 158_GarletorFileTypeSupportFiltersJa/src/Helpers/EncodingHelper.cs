/*
 * Decides whether a Codepage counts as Unicode by looking up its encoding's code page number in a
 * fixed set of identifiers.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.JavaResource.Helpers
{
    public static class EncodingHelper
    {
        public static bool IsUnicode(Codepage codepage)
        {
            // A null codepage throws, unlike a missing Encoding.
            if (codepage == null)
            {
                throw new ArgumentNullException("Codepage");
            }
            // A codepage with no Encoding returns false instead of throwing.
            return codepage.Encoding != null && UnicodeCodePages.Contains(codepage.Encoding.CodePage);
        }

        private static readonly HashSet<int> UnicodeCodePages = new HashSet<int>
        {
            1200, 1201, 12000, 12001, 65000, 65001
        };
    }
}
