using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Represents the method that will handle a studio window event that has a cancellable event data.
    /// </summary>
    public delegate void StudioWindowCancelEventHandler(IStudioWindow window, CancelEventArgs cancel);

    /// <summary>
    /// Represents the method that will handle a studio window event.
    /// </summary>
    public delegate void StudioWindowEventHandler(IStudioWindow window);
}
