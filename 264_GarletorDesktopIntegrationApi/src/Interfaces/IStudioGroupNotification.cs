using System.Collections.ObjectModel;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// Interface for notification message group item view model.
    /// </summary>
    public interface IStudioGroupNotification
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        IStudioNotificationCommand Action { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether the action is visible.
        /// </summary>
        /// <value><c>true</c> if the action is visible; otherwise, <c>false</c>.</value>
        bool IsActionVisible { get; set; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        string Key { get; }

        /// <summary>
        /// Gets or sets the notifications of the group.
        /// </summary>
        /// <value>The notifications.</value>
        ObservableCollection<IStudioNotification> Notifications { get; set; }
    }
}
