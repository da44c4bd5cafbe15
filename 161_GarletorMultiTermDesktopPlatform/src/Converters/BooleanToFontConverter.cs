/*
 * Bool-to-weight converter: true gives bold text and false gives normal weight.
 */
using System.Windows;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Converters
{
    public class BooleanToFontConverter : BooleanConverter<FontWeight>
    {
        public BooleanToFontConverter() : base(FontWeights.Bold, FontWeights.Normal) { }
    }
}
