/*
 * Carries one row info object, assigned in the constructor and read-only afterwards.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.Events
{
    internal class TQAAddEvent
    {
        public TQAAddEvent(IRowInfo row)
        {
            Row = row;
        }

        public IRowInfo Row { get; }
    }
}
