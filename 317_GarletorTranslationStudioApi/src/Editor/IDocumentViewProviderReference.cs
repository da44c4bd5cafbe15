/*
 * Read-only description of a document view provider: identity, display text, icon, keyboard
 * shortcut, initialization state and the provider instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IDocumentViewProviderReference
    {
        string Id { get; }
        string Name { get; }
        string Description { get; }
        Icon Icon { get; }
        Keys Shortcut { get; }
        bool IsInitialized { get; }

        IDocumentViewProvider DocumentViewProvider { get; }
    }
}
