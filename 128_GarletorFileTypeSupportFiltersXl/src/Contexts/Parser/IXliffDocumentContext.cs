using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Xliff document context
	/// </summary>
	internal interface IXliffDocumentContext
	{
		/// <summary>
		/// Source document language
		/// </summary>
		Language SourceLanguage { get; set; }

		/// <summary>
		/// Target document language
		/// </summary>
		Language TargetLanguage { get; set; }
	}
}
