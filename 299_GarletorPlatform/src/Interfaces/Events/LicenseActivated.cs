namespace Garletor.Platform.Interfaces.Events
{
    /// <summary>
    /// Has no payload; published once the application's licence is found active, so work that needs
    /// a licensed application (tips, news) starts only then.
    /// </summary>
    public class LicenseActivated
    {
        public LicenseActivated()
        {
        }
    }
}
