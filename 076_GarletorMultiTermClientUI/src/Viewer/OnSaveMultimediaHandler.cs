/*
 * Callback type that takes a file path string and returns an int.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate int OnSaveMultimedia(string filePath);
}
