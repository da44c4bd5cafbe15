using System.Windows.Media;

namespace Garletor.Utilities.TWindow
{
    /// <summary>
    /// The font a language's text is shown in.
    /// </summary>
    public class LanguageSettings
    {
        public FontFamily FontFamily { get; set; }

        public int FontSize { get; set; }
    }
}
