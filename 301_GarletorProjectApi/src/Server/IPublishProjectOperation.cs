using System;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Publishes a project to a project server and follows the publication.
    /// </summary>
    public interface IPublishProjectOperation
    {
        /// <summary>
        /// Raised while the publication goes on.
        /// </summary>
        event EventHandler<PublicationStatusEventArgs> Progress;

        /// <summary>
        /// The server the project is published to; null while the project is not published.
        /// </summary>
        Uri ServerUri { get; }

        /// <summary>
        /// The server address without user information.
        /// </summary>
        Uri UnqualifiedServerUri { get; }

        /// <summary>
        /// The organization the project is published in.
        /// </summary>
        string OrganizationPath { get; }

        string ServerUserName { get; }

        string OriginalServerUserName { get; }

        string OriginalServerUserType { get; }

        PublicationStatus Status { get; }

        string CurrentOperationDescription { get; }

        int PercentComplete { get; }

        bool IsFinished { get; }

        IExecutionResult Result { get; }

        void Execute();

        void Refresh();

        void Cancel();

        void Rollback();

        void MarkAsUnpublished();
    }
}
