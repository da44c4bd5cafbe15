/*
 * Callback type with no parameters that returns an int.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate int GetCurrentZoom();
}
