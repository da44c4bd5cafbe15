/*
 * Runs each project update by passing its action to the studio window's Invoke, so that updates
 * run on the GUI thread rather than on the calling thread.
 */
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using System;

namespace Garletor.TranslationStudio.ProjectManagement
{
    /// <summary>
    /// A background project updater that executes actions on the GUI thread, but NOT asynchronously.
    /// </summary>
    internal class InteractiveBackgroundProjectUpdater : IBackgroundProjectUpdater
    {
        #region Private fields

        /// <summary>
        /// Window whose Invoke call carries every update action across to the GUI thread.
        /// </summary>
        private readonly IStudioWindow _studioWindow;

        #endregion

        #region Constructor

        public InteractiveBackgroundProjectUpdater(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        #endregion

        #region IBackgroundProjectUpdater Members

        public void PerformProjectUpdate(IProject project, Action updateAction)
        {
            // Only the action is dispatched; the project itself is handled inside that action.
            _studioWindow.Invoke(updateAction);
        }

        #endregion
    }
}
