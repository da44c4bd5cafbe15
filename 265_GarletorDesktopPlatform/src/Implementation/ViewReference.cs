using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// Refers to a view that the window has already created.
    /// </summary>
    internal class ViewReference : IViewReference
    {
        public ViewReference(IView view)
        {
            View = view;
        }

        // The views take their enabled and available state from their own properties, which
        // raise no events.
        public event ViewReferenceEventHandler EnabledChanged { add { } remove { } }

        public event ViewReferenceEventHandler AvailableChanged { add { } remove { } }

        public string Id => View.Id;

        public string Name => View.Name;

        public string Description => View.Description;

        public Icon Icon => View.Icon;

        public string HelpTopic => View.HelpTopic;

        public Keys Shortcut => View.Shortcut;

        public bool Enabled => View.Enabled;

        public bool Available => View.Available;

        public bool IsInitialized => View.ServiceContext != null;

        public IView View { get; }
    }
}
