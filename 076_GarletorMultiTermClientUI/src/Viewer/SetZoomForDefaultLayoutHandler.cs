/*
 * Callback type that takes an int zoom value and returns nothing.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate void SetZoomForDefaultLayout(int zoom);
}
