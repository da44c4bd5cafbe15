namespace Garletor.Desktop.IntegrationApi.Extensions.CommandLine
{
    /// <summary>
    /// A plug-in's command-line handler that runs once the main window is open.
    /// </summary>
    public interface IExternalWindowAwareCommandLineProcessor : IExternalCommandLineProcessor
    {
    }
}
