using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    /// <summary>
    /// Handler for the TermbaseChanged event.
    /// </summary>
    public delegate void TermbaseChangedHandler(TermbaseStatus termbase);
}
