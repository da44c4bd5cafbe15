/*
 * Callback type that takes a single bool flag and returns nothing.
 */
namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    public delegate void EditorActivatedHandler(bool active);
}
