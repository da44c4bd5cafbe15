/*
 * Collects segment counts and per-segment hashes while a bilingual file streams through, then
 * writes the hashes into that file's generated Word target document when the file ends.
 * SetFileProperties empties the hash set for the new file, ProcessParagraphUnit adds one entry per
 * segment pair, and FileComplete finds the target docx through the source-to-target path map given
 * to the constructor and stores the hashes in it. Cancel only sets a flag; CheckCancel, called
 * between steps, turns it into a CancelException.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
	public class DocumentContentHashProcessor : AbstractBilingualContentProcessor
	{
		private readonly IExecutingTaskFile _executingTaskFile;
		private DocumentFormat.OpenXml.Packaging.WordprocessingDocument Document { get; set; }
		private DocumentFormat.OpenXml.Packaging.CustomXmlPart HashStoragePart { get; set; }
		private SegmentHashes DocumentContentHashes { get; set; }
		private IFileProperties FileInfo { get; set; }
		private Dictionary<string, string> GeneratedTargetFiles { get; set; }
		private int TranslatedSegmentCount { get; set; }
		private int SegmentCount { get; set; }
		/// <summary>
		/// Volatile so that a flag set by Cancel on another thread is read fresh by CheckCancel
		/// rather than from a cached value.
		/// </summary>
		private volatile bool _cancelled;


		public DocumentContentHashProcessor(System.Collections.Generic.Dictionary<string, string> generatedTargetFiles, IExecutingTaskFile executingTaskFile)
		{
			TranslatedSegmentCount = 0;
			SegmentCount = 0;
			_executingTaskFile = executingTaskFile;
			GeneratedTargetFiles = generatedTargetFiles;
			DocumentContentHashes = new SegmentHashes();
		}

		public void Cancel()
		{
			_cancelled = true;
		}

		/// <summary>
		/// This method is invoked by native file type components when they need file properties.
		/// </summary>
		public override void SetFileProperties(IFileProperties fileInfo)
		{
			base.SetFileProperties(fileInfo);
			FileInfo = fileInfo;
			// Hashes are cleared per file so that entries from an earlier file are not written
			// into this file's document; the segment counters are not reset here.
			DocumentContentHashes.Clear();
		}

		private string GetTargetDocumentFilePath(IFileProperties fileInfo)
		{
			var originalSourceFilePath = fileInfo.FileConversionProperties.OriginalFilePath;
			// The map is keyed by the original source file path; when it has no entry, the
			// AutomaticTaskException thrown below stops FileComplete before any document is
			// opened.
			if (GeneratedTargetFiles.TryGetValue(originalSourceFilePath, out var targetDocumentFilePath))
			{
				return targetDocumentFilePath;
			}

			throw new AutomaticTaskException(string.Format(StringResources.DocumentContentHashProcessor_UnableToDetermineTargetFilePath, originalSourceFilePath));
		}

		/// <inheritdoc />
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			base.ProcessParagraphUnit(paragraphUnit);

			// Structure paragraph units are neither counted nor hashed, and the base call above
			// still runs for them.
			if (paragraphUnit.IsStructure)
			{
				return;
			}

			CheckCancel();

			foreach (var segmentPair in paragraphUnit.SegmentPairs)
			{
				// Each pair is keyed as paragraph unit id, underscore, segment id, so unit "p1"
				// with segment "3" gives "p1_3". Source and target hash codes are stored as
				// invariant-culture strings.
				SegmentCount++;
				// if the SegPair contains Targets, consider it translated
				if (segmentPair.Target.Count > 0)
				{
					TranslatedSegmentCount++;
				}

				// Adding Document content Hashes
				DocumentContentHashes.Add(
					paragraphUnit.Properties.ParagraphUnitId.Id + "_" + segmentPair.Properties.Id.Id,
					segmentPair.Source.GetHashCode().ToString(CultureInfo.InvariantCulture),
					segmentPair.Target.GetHashCode().ToString(CultureInfo.InvariantCulture));
			}
		}

		public override void FileComplete()
		{
			base.FileComplete();

			// A file with no translated segment only gets a warning; the hashes are still written
			// below.
			if (TranslatedSegmentCount == 0)
			{
				var exportWarning = string.Format(StringResources.ExporttWarning_NoTranslation, _executingTaskFile.LocalFilePath);
				_executingTaskFile.ReportMessage(StringResources.ExportForExternalReviewTask_Name, exportWarning, MessageLevel.Warning);
			}

			var targetFilePath = GetTargetDocumentFilePath(FileInfo);
			CheckCancel();

			// Document is the same object as wpDoc, so the using block disposes it once the steps
			// inside finish or a CancelException leaves the block.
			using (var wpDoc = Document = DocxUtil.OpenDocument(targetFilePath, true))
			{
				CheckCancel();

				// No-proof attributes and track changes are applied before the hash data, which
				// records the project name, local file path and target culture name such as
				// "de-DE".
				DocxUtil.AddNoProofAttributes(Document);

				DocxUtil.EnableTrackChanges(Document);
				CheckCancel();

				DocxUtil.AddHashData(Document, DocumentContentHashes, _executingTaskFile.TaskFile.ProjectFile.Project.Name, _executingTaskFile.LocalFilePath, _executingTaskFile.LanguageFile.LanguageDirection.TargetLanguage.CultureInfo.Name);
				Document.Close();
			}
		}

		private void CheckCancel()
		{
			if (_cancelled)
			{
				throw new CancelException();
			}
		}
	}
}
