/*
 * A window abstraction exposing its view model, modal display, closing and a cancelable Closing
 * event.
 */
using System.ComponentModel;
using Garletor.RalbeTia.ViewModel;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IHostWindow
    {
        HostViewModel ViewModel { get; }

        bool? ShowDialog();

        void Close();

        event CancelEventHandler Closing;
    }
}
