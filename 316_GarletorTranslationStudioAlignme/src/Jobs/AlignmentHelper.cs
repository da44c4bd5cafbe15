using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
	/// <summary>
	/// Moves the aligned content between the alignment package and the editor: the package's paragraph unit becomes a
	/// bilingual document (its source the left document's segments, its target the right document's), and the
	/// document's paragraph unit, as the user edited it, goes back into the package.
	/// </summary>
	internal static class AlignmentHelper
	{
		public static IBilingualDocument CreateBilingualDocument(string filePath, string leftLanguage, string rightLanguage, IParagraphUnit paragraphUnit)
		{
			BilingualDocument document = new BilingualDocument();
			IDocumentItemFactory factory = document.ItemFactory;
			IDocumentProperties documentProperties = factory.CreateDocumentProperties();
			documentProperties.SourceLanguage = new Language(leftLanguage);
			documentProperties.TargetLanguage = new Language(rightLanguage);
			IFileProperties fileProperties = factory.CreateFileProperties();
			fileProperties.FileConversionProperties.OriginalFilePath = filePath;
			IBilingualDocumentWriter input = document.ContentInput.Writer;
			input.Initialize(documentProperties);
			input.SetFileProperties(fileProperties);
			input.ProcessParagraphUnit(paragraphUnit);
			input.FileComplete();
			input.Complete();
			return document;
		}

		/// <summary>
		/// The paragraph unit of the document (the one the package's content was put in).
		/// </summary>
		public static IParagraphUnit GetParagraphUnitFromBilingualDocument(IBilingualDocument document)
		{
			ParagraphUnitCollector collector = new ParagraphUnitCollector();
			IBilingualParser parser = document.ContentOutput;
			parser.Output = collector;
			while (parser.ParseNext())
			{
			}
			return collector.ParagraphUnits.FirstOrDefault(p => !p.IsStructure);
		}

		private class ParagraphUnitCollector : AbstractBilingualContentHandler
		{
			public readonly List<IParagraphUnit> ParagraphUnits = new List<IParagraphUnit>();

			public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
			{
				ParagraphUnits.Add(paragraphUnit);
			}
		}
	}
}
