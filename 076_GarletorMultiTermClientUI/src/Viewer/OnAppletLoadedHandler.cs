/*
 * Callback type with no parameters and no return value.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate void OnAppletLoadedHandler();
}
