/*
 * Callback type that takes a concept string and returns nothing.
 */
namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate void OnSaveConcept(string jsonConcept);
}
