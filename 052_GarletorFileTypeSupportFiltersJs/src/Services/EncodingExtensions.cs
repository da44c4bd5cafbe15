/*
 * Adds a null-safe check that a code page exists, is valid and is supported before its Encoding is
 * used.
 */
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    public static class EncodingExtensions
    {
        public static bool IsValidAndSupported(this Codepage codepage)
        {
            return codepage != null && codepage.IsValid && codepage.IsSupported;
        }
    }
}
