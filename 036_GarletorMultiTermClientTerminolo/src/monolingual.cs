/*
 * Declares one delegate type for callbacks that take no arguments and return nothing.
 */
using System.Windows.Forms;


namespace Garletor.MultiTerm.Client.Terminology.UI
{
    public delegate void ListChangedHandler();

}
