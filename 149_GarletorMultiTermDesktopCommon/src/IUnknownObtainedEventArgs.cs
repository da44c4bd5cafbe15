/*
 * Delegate signature for events carrying IUnknownObtainedEventArgs.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    public delegate void IUnknownObtainedEventHandler(object sender, IUnknownObtainedEventArgs args);
}
