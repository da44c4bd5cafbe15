using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// A file that could not be added, mapped or removed, with the reason and how serious it is.
	/// </summary>
	public class FileError
	{
		public string FilePath { get; set; }

		public string ErrorMessage { get; set; }

		public ErrorLevel Severity { get; set; }
	}
}
