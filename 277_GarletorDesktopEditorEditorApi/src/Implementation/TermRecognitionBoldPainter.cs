using System.Drawing;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Class for painting term recognition bold marks
    /// </summary>
    public sealed class TermRecognitionBoldPainter: BracketPainter
    {
        public TermRecognitionBoldPainter()
        {
            PenWidth = 3;
            Color = Color.Red;
        }
    }
}
