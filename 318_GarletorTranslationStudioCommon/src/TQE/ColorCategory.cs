/*
 * A color band of one system: a labelled hex color covering scores from MinValue to MaxValue.
 */
namespace Garletor.TranslationStudio.Common.TQE
{
    public class ColorCategory
    {
        public string ColorHex { get; set; }
        public string Label { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
    }
}
