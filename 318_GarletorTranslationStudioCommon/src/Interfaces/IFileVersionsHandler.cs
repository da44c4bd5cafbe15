using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// Handler used to deal with version files (download them from server etc).
	/// </summary>
	public interface IFileVersionsHandler
	{
		/// <summary>
		/// Settles which version of each file will be used before any file is handled.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		Task DetermineFilesVersionsToBeUsedAsync(ITranslatableFile[] files);
		/// <summary>
		/// Handles a single file; the return value reports whether it was handled.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		bool Handle(ITranslatableFile file);
		/// <summary>
		/// This method checks if the given file should be download from server and used for <paramref name="workflowStage"/>.
		/// </summary>
		/// <param name="file">An implementation of <see cref="ITranslatableFile"/> interface.</param>
		/// <param name="workflowStage">Workflow stage.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		Task<bool> NeedToDownloadServerVersionAsync(ITranslatableFile file, WorkflowStage workflowStage);
	}
}
