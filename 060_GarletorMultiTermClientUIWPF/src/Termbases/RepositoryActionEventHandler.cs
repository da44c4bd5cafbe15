/*
 * Signature for repository action handlers, receiving the affected container and the action
 * details.
 */
namespace Garletor.MultiTerm.Client.UI.WPF.Termbases
{
    public delegate void RepositoryActionEventHandler(RepositoryContainer repositoryContainer, RepositoryActionEventArgs repositoryActionEventArgs);
}
