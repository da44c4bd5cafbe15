namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Creates a view on demand, so its references can be read without creating it.
    /// </summary>
    public interface IViewFactory
    {
        object CreateView();
    }
}
