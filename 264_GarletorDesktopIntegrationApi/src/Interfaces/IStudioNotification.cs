/*
 * Describes a notification: a fixed Guid identity, a title, two lists of detail lines, three
 * commands, and flags for showing the action and the link and for letting the user dismiss it.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    /// <summary>
    /// A notification a plug-in shows in a notification group.
    /// </summary>
    public interface IStudioNotification
    {
        Guid Id { get; }

        string Title { get; set; }

        List<string> AlwaysVisibleDetails { get; set; }

        List<string> OtherDetails { get; set; }

        IStudioNotificationCommand Action { get; set; }

        IStudioNotificationCommand LinkAction { get; set; }

        IStudioNotificationCommand ClearNotificationAction { get; set; }

        bool IsActionVisible { get; set; }

        bool IsLinkVisible { get; set; }

        bool AllowsUserToDismiss { get; set; }
    }
}
