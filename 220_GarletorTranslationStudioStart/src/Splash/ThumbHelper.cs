/*
 * Maps thumbnail keywords to CSS class names without regard to case by lowercasing the input; each
 * known keyword maps to itself.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Start.Splash
{
    internal class ThumbHelper
    {
        private static readonly Dictionary<string, string> ThumbValueAsClassNames = new Dictionary<string, string>
        {
            {"pdf", "pdf"},
            {"html", "html"},
            {"excel", "excel"},
            {"word", "word"},
            {"info", "info"},
            {"ox", "ox"},
            {"soon", "soon"}
        };

        public static bool IsClassName(string thumbValue)
        {
            return ThumbValueAsClassNames.ContainsKey(thumbValue.ToLower());
        }

        /// <summary>
        /// For example, "PDF" lowercases to "pdf" and returns true with class "pdf". A path such as
        /// "img/a.png" returns false with a null class name, and a null thumb value throws.
        /// </summary>
        public static bool TryGetClassName(string thumbValue, out string className)
        {
            return ThumbValueAsClassNames.TryGetValue(thumbValue.ToLower(), out className);
        }
    }
}
