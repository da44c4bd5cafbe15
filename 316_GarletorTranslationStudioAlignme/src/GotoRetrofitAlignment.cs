using System.Diagnostics;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Alignment;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	/// <summary>
	/// Opens retrofit files in the alignment editor for the batch tasks' retrofit pages, which make this class by its
	/// name: a session already open on the file is closed and the file opened anew.
	/// </summary>
	internal class GotoRetrofitAlignment : IGotoRetrofitAlignment, Common.BatchProcessing.IGotoRetrofitAlignment
	{
		public void OpenRetrofitAlignment(string retrofitAlignmentFilePath)
		{
			IAlignmentEditorService service = StudioPluginManager.Resolve<IAlignmentEditorService>();
			IAlignmentSession session = service.AlignmentSessions.SingleOrDefault(s =>
				s.GarletorAlignFilePath.Equals(retrofitAlignmentFilePath, System.StringComparison.OrdinalIgnoreCase));
			if (session != null)
			{
				service.CloseAlignmentSession(session);
			}
			service.SwitchToAlignmentEditorView();
			GlobalServices.JobService.ScheduleJob(new OpenRetrofitJobRequest(retrofitAlignmentFilePath, service));
		}

		/// <summary>
		/// Opens the folder the retrofit files share in the file browser.
		/// </summary>
		public void GotoRetrofitFolder(string[] retrofitFilePaths)
		{
			if (retrofitFilePaths == null || retrofitFilePaths.Length == 0)
			{
				return;
			}
			string folder = Path.GetDirectoryName(retrofitFilePaths[0]);
			while (!string.IsNullOrEmpty(folder) && !retrofitFilePaths.All(path => path.StartsWith(folder, System.StringComparison.OrdinalIgnoreCase)))
			{
				folder = Path.GetDirectoryName(folder);
			}
			if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
			{
				Process.Start(folder);
			}
		}
	}
}
