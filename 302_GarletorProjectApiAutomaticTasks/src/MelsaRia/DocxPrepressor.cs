/*
 * Prepares a returned .docx by opening it for writing, repairing broken segment marks and reading
 * back the segment hashes stored in it. Process must run first, because until then Errors and
 * SegmentHashes are null.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocxStream = System.IO.Stream;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
  internal class DocxPrepressor
  {
    public List<string> Errors { get; private set; }
    public SegmentHashes SegmentHashes { get; private set; }

    public void Process(string docxFilePath)
    {
      using (WordprocessingDocument doc = DocxUtil.OpenDocument(docxFilePath, true))
			{
				Errors = DocxUtil.FixBrokenSegmentMarks(doc);
        SegmentHashes = ReadHashData(doc);
			}
    }
		private static SegmentHashes ReadHashData(WordprocessingDocument document)
		{
			foreach(CustomXmlPart part in document.MainDocumentPart.CustomXmlParts)
			{
				// Only the custom XML part whose data store item ID equals this fixed identifier
				// holds the hashes. If no part matches, the method returns null.
				if (part.CustomXmlPropertiesPart != null && part.CustomXmlPropertiesPart.DataStoreItem != null && part.CustomXmlPropertiesPart.DataStoreItem.ItemId == "{88E81A45-98C0-4D79-952A-E8203CE59AAC}")
				{
          using (DocxStream xmlStream = part.GetStream())
					{

            using (StreamReader stream = new StreamReader(xmlStream))
						{
							return SegmentHashes.ReadSegmentHashes(stream, out _, out _);
						}
					}
				}
			}
			return null;
		}

  }
}
