using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// The window shown while the application starts; it shows what is being done, and messages
    /// during start-up are owned by it.
    /// </summary>
    public interface ISplashScreen
    {
        Form Form { get; }

        /// <summary>
        /// The text that tells what the application is doing.
        /// </summary>
        string Message { get; set; }

        void Show();

        void Hide();
    }
}
