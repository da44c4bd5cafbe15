using System;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
	/// <summary>
	/// The editor's export for external review, update from external review and from a reviewed target file (319), which
	/// open the batch processing wizard (318) on the active document's file, are among the window's actions: disabled without a document, and the
	/// external review update enabled on a local project's document whose project allows the export for review task.
	/// </summary>
	public class ExternalReviewActionsTests : IDisposable
	{
		private readonly EditorProgram _program = new EditorProgram();

		public void Dispose()
		{
			_program.Dispose();
		}

		[Fact]
		public void TheExternalReviewUpdatesAreTheWindowsActionsEnabledByTheActiveDocument()
		{
			var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
			_program.Run(null, (container, window) =>
			{
				var externalReview = window.ActionService.GetAction("EditorView.UpdateFromExternalReviewAction");
				var reviewedTarget = window.ActionService.GetAction("EditorView.UpdateFromReviewedTargetFileAction");
				Assert.False(externalReview.Enabled);
				Assert.False(reviewedTarget.Enabled);

				_program.Open(container, file);

				_program.WaitFor(() => externalReview.Enabled);
				Assert.True(externalReview.Enabled);
			});
		}

		[Fact]
		public void TheExportForExternalReviewIsOfferedForTheActiveDocumentsProject()
		{
			var file = _program.PreparedFile("{\"a\": \"Öffnen Sie die Abdeckung.\"}");
			_program.Run(null, (container, window) =>
			{
				var export = window.ActionService.GetAction("EditorView.ExportForExternalReviewAction");
				Assert.False(export.Enabled);

				_program.Open(container, file);

				_program.WaitFor(() => export.Enabled);
			});
		}
	}
}
