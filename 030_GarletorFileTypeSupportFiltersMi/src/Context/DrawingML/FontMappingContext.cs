using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML
{
    /// <summary>
    /// The font the writer is mapping now, and the target fonts the mapping has used, which the
    /// font table then has to name.
    /// </summary>
    internal class FontMappingContext
    {
        private readonly List<string> _usedTargetFonts = new List<string>();

        public DrawingFont CurrentDrawingFont { get; set; } = new DrawingFont();

        public bool AreTargetFontsMapped => _usedTargetFonts.Count > 0;

        public void AddUsedTargetFont(string targetFont)
        {
            if (!string.IsNullOrEmpty(targetFont) && !_usedTargetFonts.Contains(targetFont))
            {
                _usedTargetFonts.Add(targetFont);
            }
        }

        public IList<string> GetUsedTargetFonts()
        {
            return _usedTargetFonts;
        }
    }
}
