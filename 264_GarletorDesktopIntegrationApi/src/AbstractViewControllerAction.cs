namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Base of a plug-in's action that works on a view: its controller is the one the program made for that view (the
    /// controller of the window built last, as the application's GetController finds it); null while there is none.
    /// </summary>
    public abstract class AbstractViewControllerAction<T> : AbstractAction where T : AbstractViewController
    {
        private T _controller;

        protected T Controller
        {
            get
            {
                if (_controller == null)
                {
                    _controller = AbstractApplication.FindController<T>();
                }
                return _controller;
            }
        }
    }
}
