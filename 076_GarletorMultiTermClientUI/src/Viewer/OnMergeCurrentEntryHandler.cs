/*
 * Callback type that takes an id string and returns nothing.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate void OnMergeCurrentEntry(string entryId);
}
