using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;

namespace Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings
{
	/// <summary>
	/// The file explorer's controller of the update from external review page: it pairs reviewed documents with the
	/// project's files as <see cref="DataControllerBase"/> does, and tells a target review document (a Word document
	/// the export for review made, which names the file and language it was made from) from other documents.
	/// </summary>
	public class ExternalReviewFileDataController : DataControllerBase
	{
		/// <summary>
		/// The id of the custom XML part in which the export for review keeps the original file's path and language.
		/// </summary>
		private const string TargetReviewFileDataStoreItemId = "{88E81A45-98C0-4D79-952A-E8203CE59AAC}";

		public ExternalReviewFileDataController(IDataControllerHelper helper, IInterimFileData fileData)
			: base(helper, fileData)
		{
		}

		/// <summary>
		/// Whether the document is a Word document with the part in which the export for review names its original
		/// file; a file that isn't a Word document, or can't be read as one, isn't.
		/// </summary>
		public static bool IsTargetReviewFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath) ||
				!string.Equals(Path.GetExtension(filePath), ".docx", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			try
			{
				using (WordprocessingDocument document = WordprocessingDocument.Open(filePath, false))
				{
					return document.MainDocumentPart != null && document.MainDocumentPart.CustomXmlParts.Any(part =>
						part.CustomXmlPropertiesPart?.DataStoreItem?.ItemId?.Value == TargetReviewFileDataStoreItemId);
				}
			}
			catch (Exception exception) when (exception is IOException || exception is InvalidDataException || exception is DocumentFormat.OpenXml.Packaging.OpenXmlPackageException)
			{
				return false;
			}
		}
	}
}
