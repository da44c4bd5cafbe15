using System.Windows.Forms;

namespace Garletor.Desktop.Platform.PluginManagement
{
    /// <summary>
    /// The window shown while the application starts; messages during start-up are owned by it.
    /// </summary>
    public interface ISplashScreen
    {
        Form Form { get; }
    }
}
