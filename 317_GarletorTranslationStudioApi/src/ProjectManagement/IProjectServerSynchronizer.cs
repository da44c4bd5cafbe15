/*
 * Declares the operations that bring a project's state into line with its server before work goes
 * on. Most of the methods take the caller's own message texts, one for each kind of failure, and
 * every method returns a bool that reports whether the step went through.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface IProjectServerSynchronizer
    {
        bool SynchronizeAndCheck(IProject project, IEnumerable<IProjectFile> files);

        /// <summary>
        /// Takes four message texts where SynchronizeAndCheck takes none: one each for a failed
        /// connection, a failed sync, a missing permission and an action not allowed on source
        /// files.
        /// </summary>
        bool SynchronizeAndCheckChangePhase(IProject project, IEnumerable<IProjectFile> files, string connectionFailedMessage, string syncFailedMessage,
                                            string permissionRequiredMessage, string notAllowedForSourceFilesMessage);

        bool Synchronize(IProject project, string connectionFailedMessage, string syncFailedMessage);

        /// <summary>
        /// Runs the job through the given ExecuteJobDelegate, with a single message for any
        /// failure.
        /// </summary>
        bool RunJob(ExecuteJobDelegate executeJobDelegate, string failedMessage);
    }
}
