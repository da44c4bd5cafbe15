/*
 * A delegate type for events that take no parameters and return nothing.
 */
namespace Garletor.AppStoreIntegration.Service.Interface
{
    public delegate void VoidEventHandler();
}
