/*
 * Adds two events to ITermControl, one carrying an ITermHit and one a TermbaseStatus, and exposes
 * a browse list.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Browser;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    /// <summary>
    /// Interface for a term browser.
    /// </summary>
    public interface ITermBrowser : ITermControl
    {
        event TermSelectedHandler TermSelected;

        event TermbaseChangedHandler TermbaseChanged;

        /// <summary>
        /// Read-only, so callers can use the list but cannot replace it.
        /// </summary>
        BrowseListControl List { get; }
    }
}
