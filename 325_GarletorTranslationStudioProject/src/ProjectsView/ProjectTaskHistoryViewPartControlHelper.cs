/*
 * Checks used by the task-history view. Each check reports a failure by calling the error callback
 * and returning false. FindScheduledTasks joins the automatic and manual task arrays and passes
 * the result to a success callback, sending any exception to the error callback instead of
 * throwing.
 */
using System;

using Garletor.ProjectApi;
namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public class ProjectTaskHistoryViewPartControlHelper
    {
        public bool CheckIsProjectSelected(IProject project, Action showErrorCallback)
        {
            if (project == null)
            {
                // The callback is optional here.
                showErrorCallback?.Invoke();
                return false;
            }

            return true;
        }

        public bool CheckIsProjectDownloaded(IProject project, Action showErrorCallback)
        {
            // Reads the project directly, so it relies on CheckIsProjectSelected having already
            // ruled out null.
            if (project.AutomaticTasks == null || project.ManualTasks == null)
            {
                showErrorCallback?.Invoke();
                return false;
            }

            return true;
        }

        public void FindScheduledTasks(IProject project, Action<IScheduledTask[]> successCallback, Action<string, Exception> showErrorCallback)
        {
            try
            {
                var automaticTasks = project.AutomaticTasks;
                var manualTasks = project.ManualTasks;

                // Automatic tasks come first. With 3 automatic and 2 manual tasks, the array holds
                // 5, with the manual tasks at indices 3 and 4.
                var allTasks = new IScheduledTask[automaticTasks.Length + manualTasks.Length];
                Array.Copy(automaticTasks, allTasks, automaticTasks.Length);
                Array.Copy(manualTasks, 0, allTasks, automaticTasks.Length, manualTasks.Length);

                successCallback(allTasks);
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a null task array, is passed on with its
                // message.
                showErrorCallback(ex.Message, ex);
            }
        }
    }
}
