using System.Drawing;
using System.Windows.Input;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// Interface for notification message command containing the command text, tool tip and an icon
    /// </summary>
    /// <seealso cref="T:System.Windows.Input.ICommand" />
    public interface IStudioNotificationCommand : ICommand
    {
        /// <summary>
        /// Gets or sets the command text.
        /// </summary>
        /// <value>The command text.</value>
        string CommandText { get; set; }

        /// <summary>
        /// Gets or sets the command tool tip.
        /// </summary>
        /// <value>The command tool tip.</value>
        string CommandToolTip { get; set; }

        /// <summary>
        /// Gets or sets the command icon.
        /// </summary>
        /// <value>The command icon.</value>
        Icon CommandIcon { get; set; }
    }
}
