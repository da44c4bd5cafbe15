using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    /// <summary>
    /// The typefaces of a theme's major (headings) or minor (body) font: one for Latin, East Asian
    /// and complex scripts each, and one for each script the theme names.
    /// </summary>
    internal class FontScheme
    {
        private readonly Dictionary<string, string> _typeFacesByScript = new Dictionary<string, string>();

        public string LatinTypeFace { get; set; }

        public string EastAsianTypeFace { get; set; }

        public string ComplexScriptTypeFace { get; set; }

        public void MapScriptToTypeFace(string script, string typeFace)
        {
            _typeFacesByScript[script] = typeFace;
        }

        /// <summary>
        /// The typeface for a script (such as "Jpan" or "Arab"), or null when the theme names none.
        /// </summary>
        public string GetTypeFaceForScript(string script)
        {
            return script != null && _typeFacesByScript.TryGetValue(script, out var typeFace) ? typeFace : null;
        }
    }
}
