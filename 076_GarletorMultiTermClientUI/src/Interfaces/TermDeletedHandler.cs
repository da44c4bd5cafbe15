using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    /// <summary>
    /// Handler for the TermDeleted event.
    /// </summary>
    public delegate void TermDeletedHandler(IEntry entry);
}
