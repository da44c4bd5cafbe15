/*
 * Records source and target hash codes for every segment while a file's bilingual content is
 * processed, then writes them into the .docx that was generated for that file. SetFileProperties
 * clears the hash set for each file. ProcessParagraphUnit counts translated segments and adds the
 * hash entries. FileComplete finds the generated document by its original file path, opens it,
 * adds proofing and track-changes markup, and stores the hashes with the project, file and target
 * language. Cancel sets a flag that CheckCancel turns into a CancelException between steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DocumentFormat.OpenXml.Packaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
	public class DocumentContentHashProcessor : AbstractBilingualContentProcessor
	{
    private readonly IExecutingTaskFile _executingTaskFile;

    /// <summary>
    /// Volatile so that a Cancel call from another thread is seen by the next CheckCancel.
    /// </summary>
    private volatile bool _cancelled;

    private WordprocessingDocument Document { get; set; }

		private SegmentHashes DocumentContentHashes { get; set; }

		private IFileProperties FileInfo { get; set; }

    /// <summary>
    /// Maps each original input file path to the .docx path produced for it, and
    /// GetTargetDocumentFilePath reads it.
    /// </summary>
    private Dictionary<string, string> GeneratedTargetFiles { get; set; }

		private int TranslatedSegmentCount { get; set; }
		
		public DocumentContentHashProcessor(Dictionary<string, string> generatedTargetFiles, IExecutingTaskFile executingTaskFile)
		{
			TranslatedSegmentCount = 0;
      _executingTaskFile = executingTaskFile;
			GeneratedTargetFiles = generatedTargetFiles;
			DocumentContentHashes = new SegmentHashes();
		}

    public void Cancel()
    {
      _cancelled = true;
    }

		public override void SetFileProperties(IFileProperties fileInfo)
		{
			base.SetFileProperties(fileInfo);
			FileInfo = fileInfo;
			// Starts an empty hash set for each file so that the hashes of one file never go into
			// another file's document.
			DocumentContentHashes.Clear();
		}

		private string GetTargetDocumentFilePath(IFileProperties fileInfo)
		{
			string path;
			// Get the original input document
      string originalFilePath = fileInfo.FileConversionProperties.OriginalFilePath;

			// 1. Find the .docx file we made
			if (GeneratedTargetFiles.TryGetValue(originalFilePath, out path))
      {
        return path;
      }
			// 2. If we can't find, throw exception indicate we can't get the file!
      throw new AutomaticTaskException(String.Format(StringResources.DocumentContentHashProcessor_UnableToDetermineTargetFilePath, originalFilePath));
		}

		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			base.ProcessParagraphUnit(paragraphUnit);
			if (paragraphUnit.IsStructure)
			{
				return;
			}

      CheckCancel();
			foreach(ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
			{
				// A segment counts as translated when its target has at least one item, but its
				// hash entry is added either way.
				if(segmentPair.Target.Count != 0)
				{
					TranslatedSegmentCount++;
				}

        // The key joins the paragraph unit ID and the segment ID, so unit "p7" with segment "3"
        // gives "p7_3". Hash codes are formatted with the invariant culture.
        DocumentContentHashes.Add(paragraphUnit.Properties.ParagraphUnitId.Id + "_" + segmentPair.Properties.Id.Id, segmentPair.Source.GetHashCode().ToString(CultureInfo.InvariantCulture),
				  segmentPair.Target.GetHashCode().ToString(CultureInfo.InvariantCulture));
			}
		}

		public override void FileComplete()
		{
			base.FileComplete();
			// This only reports a warning: the hash data is still written to the document when
			// nothing was translated.
			if (TranslatedSegmentCount == 0)
			{
        // empty target file
        string message = String.Format(StringResources.ExporttWarning_NoTranslation, _executingTaskFile.LocalFilePath);
        _executingTaskFile.ReportMessage(StringResources.ExportForExternalReviewTask_Name, message, MessageLevel.Warning);
			}

      // Throws AutomaticTaskException when no generated .docx was recorded for the original file.
      String path = GetTargetDocumentFilePath(FileInfo); // resulting target file path
      CheckCancel();
			using (Document = DocxUtil.OpenDocument(path, true))
			{
			  // Cancellation is checked again after opening, before any change is written to the
			  // document.
			  CheckCancel();
        DocxUtil.AddNoProofAttributes(Document);
				
        // this is just a fallback, it should be set in the postprocessor, but still...
        DocxUtil.EnableTrackChanges(Document);

        CheckCancel();
        DocxUtil.AddHashData(Document, DocumentContentHashes,
					((ITaskFile)_executingTaskFile).ProjectFile.Project.Name, _executingTaskFile.LocalFilePath, 
					_executingTaskFile.LanguageFile.LanguageDirection.TargetLanguage.CultureInfo.Name);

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
