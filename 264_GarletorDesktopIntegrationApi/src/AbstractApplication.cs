using System.Linq;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// The application as plug-ins see it: the controllers of its views and view parts. A derived
    /// application joins its own services to the main window in RegisterRelay, once the window
    /// exists.
    /// </summary>
    public abstract class AbstractApplication
    {
        protected AbstractApplication()
        {
            var studio = StudioPlatform.Studio;
            if (studio?.ActiveWindow != null)
            {
                RegisterRelay(studio.ActiveWindow);
            }
            else if (studio != null)
            {
                studio.WindowCreated += (sender, e) => RegisterRelay(studio.ActiveWindow);
            }
        }

        /// <summary>
        /// The main window, once it exists.
        /// </summary>
        protected IStudioWindow Window { get; private set; }

        /// <summary>
        /// The controller of the given type that the application has made for a view or view
        /// part; null while there is none.
        /// </summary>
        public T GetController<T>() where T : class
        {
            return FindController<T>();
        }

        /// <summary>
        /// The controller of the given type of the window built last (the program's window binds its controllers when it
        /// starts); null while there is none.
        /// </summary>
        internal static T FindController<T>() where T : class
        {
            return ExtensionsRepository.Instance.LastOrDefault(item => item.DefaultInstance is T)?.DefaultInstance as T;
        }

        protected virtual void RegisterRelay(IStudioWindow window)
        {
            Window = window;
        }
    }
}
