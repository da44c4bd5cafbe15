/*
 * Holds the match label, two background colors, text color and optional icon used to draw a
 * translation status.
 */
using System.Drawing;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public class DisplayInfo
    {
        public string MatchPercent { get; set; }
        public Color BackColor1 { get; set; }
        public Color BackColor2 { get; set; }
        public Color TextColor { get; set; }
        public Icon Icon { get; set; }

    }
}
