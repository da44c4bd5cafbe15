using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// Parses/.processes a single paragraph unit.
	/// </summary>
	class SingleParagraphUnitBilingualParser : AbstractBilingualParser
	{
		private readonly IParagraphUnit _paragraphUnit;
		private readonly IFileProperties _fileProperties;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="paragraphContainerNode">The paragraph container node to be parsed.</param>
		/// <param name="fileContainerNode">The file node contains information on the source file.</param>
		/// <param name="documentProperties">The document properties.</param>
		public SingleParagraphUnitBilingualParser(IParagraphUnitContainerNode paragraphContainerNode, IFileContainerNode fileContainerNode, 
			IDocumentProperties documentProperties)
		{
			_paragraphUnit = paragraphContainerNode.ParagraphUnit;
			_fileProperties = fileContainerNode.FileProperties;
			DocumentProperties = documentProperties;
		}

		#region Overrides of AbstractBilingualParser

		/// <summary>
		/// Parse and produce the output. This will only process a single paragraph unit. This will parse
		/// one paragraph unit at a time.
		/// </summary>
		/// <returns>False to indicate that everything has been parsed. This is because we are doing 
		/// the processing one single paragraph at a time.</returns>
		public override bool ParseNext()
		{
			// The output receives the whole lifecycle, from Initialize through Complete, for a
			// single paragraph. The order must match what a bilingual content processor expects.
			Output.Initialize(DocumentProperties);
			Output.SetFileProperties(_fileProperties);
			Output.ProcessParagraphUnit(_paragraphUnit);
			Output.FileComplete();
			Output.Complete();

			// Returning false tells the caller that parsing is finished after this one call.
			return false;
		}

		#endregion
	}
}
