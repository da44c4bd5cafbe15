using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Class that implements the light weight Analysis automatic task. This constructs a heavy type of AnalysisTask when 
    /// executing.
    /// </summary>
    class LightweightAnalysisTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.Analysis";
		
		public IAutomaticTaskMetaData AutomaticTaskMetaData
		{
			get
			{
				var tmd = new AutomaticTaskMetaData();

				tmd.Id = _id;
				tmd.Name = StringResources.Analysis_Name;
				tmd.Description = StringResources.Analysis_Description;
				// Multi-threading is allowed here, but the heavy task can still refuse it through
				// ShouldRunOnMultipleThreads.
				tmd.AllowMultiThreading = true;
				tmd.ReportRendererTemplateName = "Analysis.xsl";
				tmd.SupportedFileTypes = new[] {TaskFileType.BilingualTarget};
				tmd.RequiresSettingsPage = new[] {"BatchProcessing_Analysis", "TranslationMemorySettings_AnalysisBands"};
				// The runtime work is done by AnalysisTask; this type only supplies metadata.
				tmd.HeavyTaskType = typeof(AnalysisTask);

				return tmd;
			}
		}
    }
}
