/*
 * Callback type with no parameters that returns a string.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate string OnSelectMultimedia();
}
