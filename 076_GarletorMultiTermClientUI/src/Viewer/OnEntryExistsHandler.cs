/*
 * Callback type that takes an id string and returns a bool.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate bool OnEntryExists(string entryStringId);
}
