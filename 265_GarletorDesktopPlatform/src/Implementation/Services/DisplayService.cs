/*
 * Opens windows that are resolved from the DI container by their type argument. A window is shown
 * either modally, returning its dialog result, or modelessly. The overloads that take a model pass
 * it to the window through SetData before showing it.
 */
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    internal class DisplayService : IDisplayService
    {
        private readonly IContainer _container;

        public DisplayService(IContainer container)
        {
            _container = container;
        }

        public bool CanDisplay => true;

        public bool? ShowDialog<TWindow>() where TWindow : IWindow
        {
            // The using block disposes the window as soon as the modal ShowDialog returns.
            using (var window = _container.GetInstance(typeof(TWindow)) as IWindow)
            {
                return window.ShowDialog();
            }
        }

        public bool? ShowDialog<TWindow, Model>(Model model) where TWindow : IWindow<Model> where Model : class
        {
            using (var window = _container.GetInstance(typeof(TWindow)) as IWindow<Model>)
            {
                // SetData runs before ShowDialog, so the model is already set when the window
                // appears.
                window.SetData(model);
                return window.ShowDialog();
            }
        }

        public void Show<TWindow>() where TWindow : IWindow
        {
            // Unlike ShowDialog, this path does not dispose the window, because Show returns while
            // the window stays in use.
            var window = _container.GetInstance(typeof(TWindow)) as IWindow;
            window.Show();
        }

        public void Show<TWindow, Model>(Model model) where TWindow : IWindow<Model> where Model : class
        {
            var window = _container.GetInstance(typeof(TWindow)) as IWindow<Model>;
            window.SetData(model);
            window.Show();
        }
    }
}
