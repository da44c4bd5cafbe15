/*
 * Declares the perfect match task metadata. It takes its id from _id, uses localized name and
 * description, and allows multithreading. It renders its report with the PerfectMatch.xsl
 * template, accepts any translatable or original file, requires the PerfectMatch settings page,
 * and runs PerfectMatchTask.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.PerfectMatch
{
    internal class LightweightProjectTmTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.PerfectMatch";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                var metadata = new AutomaticTaskMetaData();
                metadata.Id = _id;
                metadata.Name = StringResources.PerfectMatch_Name;
                metadata.Description = StringResources.PerfectMatch_Description;
                metadata.AllowMultiThreading = true;
                metadata.ReportRendererTemplateName = "PerfectMatch.xsl";
                metadata.SupportedFileTypes = new[] { TaskFileType.AnyTranslatableOrOriginalFile };
                metadata.RequiresSettingsPage = new[] { "PerfectMatch" };
                metadata.HeavyTaskType = typeof(PerfectMatchTask);
                return metadata;
            }
        }
    }
}
