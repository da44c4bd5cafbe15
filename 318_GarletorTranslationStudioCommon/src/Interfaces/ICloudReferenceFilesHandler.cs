using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// Handles cloud-hosted reference files. The download result reports success as a boolean.
	/// </summary>
	public interface ICloudReferenceFilesHandler
	{
		/// <summary>
		/// This method downloads an exiting reference file from the LC server.
		/// </summary>
		/// <param name="file">An implementation of <see cref="IProjectFile"/>, which should be a reference file.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		Task<bool> DownloadReferenceFileAsync(IProjectFile file);
		
	}
}
