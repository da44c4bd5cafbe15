using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates objects from the File XLIFF element
	/// </summary>
	internal class XliffDocumentContext : IXliffDocumentContext
	{
		#region IXliffDocumentContext implementation

		public Language SourceLanguage { get; set; }
		public Language TargetLanguage { get; set; }

		#endregion
	}
}
