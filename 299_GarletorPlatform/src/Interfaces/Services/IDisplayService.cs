using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.Interfaces.Services
{
    /// <summary>
    /// Creates windows through the container and shows them.
    /// </summary>
    public interface IDisplayService
    {
        /// <summary>
        /// False where no user interface runs.
        /// </summary>
        bool CanDisplay { get; }

        bool? ShowDialog<TWindow>() where TWindow : IWindow;

        bool? ShowDialog<TWindow, Model>(Model model) where TWindow : IWindow<Model> where Model : class;

        void Show<TWindow>() where TWindow : IWindow;

        void Show<TWindow, Model>(Model model) where TWindow : IWindow<Model> where Model : class;
    }
}
