/*
 * Kinds of repository actions: browsing, logging on or off, and removal.
 */
namespace Garletor.MultiTerm.Client.UI.WPF.Termbases
{
    public enum RepositoryActionType
    {
        Browse,
        Logon,
        Logoff,
        RemoveRepository
    }
}
