/*
 * Parameterless void delegate type for list change notifications.
 */
namespace Garletor.MultiTerm.Client.UI
{
    public delegate void ListChangedHandler();
}
