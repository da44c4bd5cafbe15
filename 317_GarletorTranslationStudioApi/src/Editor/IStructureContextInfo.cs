/*
 * Declares the display text of a structure context, along with a settable background color, its
 * default color and an event named for color changes.
 */
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IStructureContextInfo
    {
        string ContextType { get; }

        string DisplayCode { get; }

        string DisplayName { get; }

        string AdditionalInfo { get; }

        Color BackColor { get; set; }

        Color DefaultBackColor { get; }

        event EventHandler ColorChanged;
    }
}
