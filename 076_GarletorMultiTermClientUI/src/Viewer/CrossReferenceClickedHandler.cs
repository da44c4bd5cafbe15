/*
 * Callback type that takes one ITermHit and returns nothing.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    public delegate void CrossReferenceClickedHandler(ITermHit term);
}
