using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Represents the method that will handle an event that has a cancellable event data.
    /// </summary>
    /// <typeparam name="TCancelEventArgs">A cancellable event data class that derives from <see cref="CancelEventArgs"/></typeparam>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A cancellable event data that contains boolean property <see cref="CancelEventArgs.Cancel"/>
    /// to allow event handlers to cancel the event. 
    /// </param>
    public delegate void CancelEventHandler<TCancelEventArgs>(object sender, TCancelEventArgs e) where TCancelEventArgs : CancelEventArgs;
}
