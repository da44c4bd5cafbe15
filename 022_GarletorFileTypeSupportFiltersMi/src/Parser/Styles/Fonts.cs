using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    /// <summary>
    /// The fonts of the styles part, in their order there: cell formats refer to them by index.
    /// </summary>
    internal class Fonts
    {
        private readonly IList<Font> _fonts = new List<Font>();

        public int Count => _fonts.Count;

        public void AddFont(Font font)
        {
            _fonts.Add(font);
        }

        public bool TryGetFont(int fontIndex, out Font font)
        {
            font = fontIndex >= 0 && fontIndex < _fonts.Count ? _fonts[fontIndex] : null;
            return font != null;
        }
    }
}
