using System.ComponentModel;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Tells a controller that its view or view part is activated or deactivated; a handler may
    /// refuse a deactivation by setting Cancel.
    /// </summary>
    public class ActivationChangedEventArgs : CancelEventArgs
    {
        public ActivationChangedEventArgs(bool active)
        {
            Active = active;
        }

        public bool Active { get; private set; }
    }
}
