/*
 * Owner kinds with implicit values: NA 0, Role 1, User 2.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal enum OwnerType
    {
        NA,
        Role,
        User
    }
}
