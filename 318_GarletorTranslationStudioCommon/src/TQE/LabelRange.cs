/*
 * The score range, MinValue to MaxValue, that one system gives a color label.
 */
namespace Garletor.TranslationStudio.Common.TQE
{
    public class LabelRange
    {
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
    }
}
