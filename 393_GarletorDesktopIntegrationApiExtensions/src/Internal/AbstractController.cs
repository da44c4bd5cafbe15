namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// The base of the controllers that plug-ins' views and view parts are built as.
    /// </summary>
    public abstract class AbstractController
    {
    }
}
