/*
 * Opens a docx for editing, repairs broken segment marks, and reads back the segment hashes stored
 * in it. Errors and SegmentHashes stay null until Process has run.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
	/// <summary>
	/// Processes Docx files for preparing the files for SDLXLIFF generation.
	/// </summary>
	internal class DocxPrepressor
	{
		public List<string> Errors { get; private set; }
		public SegmentHashes SegmentHashes { get; private set; }

		public void Process(string docxFilePath)
		{
			using (var wpDoc = DocxUtil.OpenDocument(docxFilePath, true))
			{
				Errors = DocxUtil.FixBrokenSegmentMarks(wpDoc);
				string docGuid;
				string mappingsTimestamp;
				// The document id and timestamp returned through the out parameters are not kept;
				// only the hashes are exposed.
				SegmentHashes = DocxUtil.ReadHashData(wpDoc, out docGuid, out mappingsTimestamp);
			}
		}
	}
}
