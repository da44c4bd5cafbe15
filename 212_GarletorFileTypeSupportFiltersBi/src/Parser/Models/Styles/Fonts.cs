/*
 * Keeps fonts in insertion order. GetFont looks one up by position and throws for an index outside
 * the list.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    internal class Fonts
    {
        private readonly IList<Font> _fonts;

        public Fonts()
        {
            _fonts = new List<Font>();
        }

        public void AddFont(Font font)
        {
            _fonts.Add(font);
        }

        public Font GetFont(int fontIndex)
        {
            return _fonts[fontIndex];
        }
    }
}
