using System.Globalization;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
	/// <summary>
	/// Job that writes the retrofit session's alignments to its retrofit file and then updates the project's bilingual
	/// file from it: the reviewed sentences go into the target segments they are aligned with.
	/// </summary>
	internal class RetrofitUpdateProjectFileJobRequest : AlignmentJobRequest
	{
		private readonly IAlignmentSession _session;
		private readonly IAlignmentEditorService _service;

		public RetrofitUpdateProjectFileJobRequest(IAlignmentSession session, IAlignmentEditorService service)
			: base(StringResources.RetrofitUpdateProjectFileJobRequest_Name, true)
		{
			Validation.NotNull(session, "session");
			Validation.NotNull(service, "service");
			_session = session;
			_service = service;
			_filePath = session.GarletorRetrofitPackage.BilingualFilePath;
			_errorTextTemplate = StringResources.AlignmentJobFailedToSaveFile;
		}

		public override void ExecuteJob(IJobExecutionContext context)
		{
			var package = _session.GarletorRetrofitPackage;
			package.Alignments = _session.AlignmentList;
			_service.AlignmentService.UpdateGarletorRetrofitPackage(package, _session.GarletorAlignFilePath, ContentSource.GarletorRetrofit,
				ProgressHandler, MessageReporter);
			_service.AlignmentService.UpdateXliffWithReversedAlignedPackage(package.BilingualFilePath, _session.GarletorAlignFilePath,
				CultureInfo.GetCultureInfo(_session.TargetLanguage), null, null, ProgressHandler, MessageReporter);
		}

		/// <summary>
		/// The retrofit file now holds the session's alignments.
		/// </summary>
		public override void AfterJobExecute(IJob job)
		{
			_session.ViewPart?.SetEditorDocumentIsDirty(false);
		}
	}
}
