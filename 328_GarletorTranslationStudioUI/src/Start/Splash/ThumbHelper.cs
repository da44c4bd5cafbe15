/*
 * Maps a section thumb value to one of a fixed set of CSS class names for start page thumbnails.
 * The lookup lowercases its input, so "Excel" and "EXCEL" both map to "excel". Any other value is
 * reported as not found.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal static class ThumbHelper
    {
        private static readonly Dictionary<string, string> ThumbValueAsClassNames = new Dictionary<string, string>()
                                                                                    {
                                                                                        {"pdf", "pdf"},     {"html", "html"},
                                                                                        {"excel", "excel"}, 
                                                                                        {"word", "word"},   {"info", "info"},
                                                                                        {"ox","ox"},        {"soon","soon"}
                                                                                    };

        public static bool TryGetClassName(string thumbValue, out string className)
        {
            // ToLower uses the current culture. A null value would throw here, and the layout
            // builder calls this only for non-blank thumbs.
            return ThumbValueAsClassNames.TryGetValue(thumbValue.ToLower(), out className);
        }
    }
}
