namespace Garletor.Desktop.Platform.Services.Licensing
{
    /// <summary>
    /// Shows the program's licensing window (318's: the subscription and the perpetual licence side by side). The
    /// licensing service shows it where a part registers one, else the perpetual licence's dialog alone.
    /// </summary>
    public interface ILicensingWindowService
    {
        void ShowLicensingWindow();
    }
}
