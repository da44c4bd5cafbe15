using System;

namespace Garletor.TranslationStudio.Api.Previews
{
    /// <summary>
    /// Raised by a view's preview manager when a preview it was asked to generate is ready.
    /// </summary>
    public class PreviewGeneratedEventArgs : EventArgs
    {
    }
}
