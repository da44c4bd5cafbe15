using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class LogonStatusChecker
    {
        private readonly IProject _project;
        private readonly IServerProjectService _service;
        public LogonStatusChecker(IProject project, IServerProjectService service)
        {
            _project = project;
            _service = service;
        }

        /// <summary>
        /// Non-real-time projects always count as signed in, without contacting the server.
        /// </summary>
        public bool CheckLogonStatus()
        {
            // If not a realtime project, just return true
            if (_project.ProjectType != ProjectType.RealTimeProject)
            {
                return true;
            }

            // Only LoggedOn counts as signed in; every other logon status returns false.
            return _service.EnsureUserLoggedOn(_project, false, string.Empty) == LogonStatus.LoggedOn;
        }
    }
}
