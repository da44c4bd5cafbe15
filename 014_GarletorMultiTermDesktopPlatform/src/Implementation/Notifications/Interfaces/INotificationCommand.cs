/*
 * A WPF ICommand that also carries the text, tooltip and icon to show for it.
 */
using System.Drawing;
using System.Windows.Input;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces
{
    public interface INotificationCommand: ICommand
    {
        string CommandText { get; set; }
        string CommandToolTip { get; set; }
        Icon CommandIcon { get; set; }
    }
}
