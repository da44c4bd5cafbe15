namespace Garletor.Platform.Interfaces.Services
{
    /// <summary>
    /// Tells whether a feature that can be switched on and off is on.
    /// </summary>
    public interface IFeatureToggleService
    {
        bool IsToggleEnabled(string toggleKey);
    }
}
