/*
 * Callback type that takes one ITermHit and returns nothing.
 */
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Client.UI.Interfaces
{
    public delegate void TermSavedHandler(ITermHit term);
}
