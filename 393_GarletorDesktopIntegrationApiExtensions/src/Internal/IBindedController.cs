namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// A controller bound to one of the application's own views.
    /// </summary>
    public interface IBindedController
    {
    }
}
