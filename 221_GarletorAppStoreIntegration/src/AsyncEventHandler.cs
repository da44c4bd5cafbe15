/*
 * Event handler delegate that returns a Task, so whoever raises the event can await each handler.
 */
using System;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration
{
    public delegate Task AsyncEventHandler<TEventArgs>(object sender, TEventArgs e) where TEventArgs : EventArgs;
}
