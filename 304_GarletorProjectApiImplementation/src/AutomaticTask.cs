using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A task of the project that runs without a user.
    /// </summary>
    public class AutomaticTask : ScheduledTask, IAutomaticCollaborativeTask
    {
        internal AutomaticTask(Project project, Xml.AutomaticTask xml) : base(project, xml)
        {
        }

        /// <summary>
        /// The reports the task made.
        /// </summary>
        public IReport[] Reports
        {
            get { return XmlTask.Reports.Select(r => (IReport)new Report(ProjectImpl, this, r)).ToArray(); }
        }
    }
}
