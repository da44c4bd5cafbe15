/*
 * Prepares one parsed Excel sheet's HTML for preview, starting from its body element. It strips
 * href attributes from every anchor and lets a subclass rewrite each non-empty image src. It then
 * turns encoded annotations into markers that are paired into sig elements. AlterHtmlDataObjModel
 * stores the document before MarkSegments runs, because the converter is passed that document.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking; 
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html
{
	public abstract class AbstractExcelHtmlPreviewTweaker
	{
		protected HtmlDocument HtmlDocument;
		private AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;

		public virtual void AlterHtmlDataObjModel(HtmlDocument document)
		{
			// A new converter built on the zero-width-character transcoder is made for each
			// document.
			_annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new Annotation.ExcelAnnotationTranscoder());

			HtmlDocument = document;
			var body = document.DocumentNode.SelectSingleNode("//body");

			RemoveHrefsFromAnchors(body);
			CompressImages(body);
			MarkSegments(body);
		}

		private void CompressImages(HtmlNode node)
		{
			if (node.Name == "img")
			{
				var val = node.GetAttributeValue("src", "");
				if (!string.IsNullOrEmpty(val))
				{
					node.SetAttributeValue("src", CompressBase64(val));
				}
			}
			foreach (var childNode in node.ChildNodes)
			{
				CompressImages(childNode);
			}
		}

		protected abstract string CompressBase64(string base64Value);

		private void RemoveHrefsFromAnchors(HtmlNode node)
		{
			if (node.Name == "a")
			{
				// The index advances only when nothing was removed, since RemoveAt shifts the next
				// attribute into slot i.
				for (int i = 0; i < node.Attributes.Count; )
				{
					if (node.Attributes[i].Name == "href")
					{
						node.Attributes.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}
			foreach (var childNode in node.ChildNodes)
			{
				RemoveHrefsFromAnchors(childNode);
			}
		}

		private void MarkSegments(HtmlNode body)
		{
			_annotationToDummyNodeConverter.Convert(body, HtmlDocument);
			SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(body,
				SegmentMarkerPairingLogic.InsersectHandlingMode.BreakUpExistingTagsAroundMarker,
				CreateSigElement);
		}
		/// <summary>
		/// Wraps each segment in a sig element whose name attribute holds the segment id.
		/// </summary>
		private static HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
		{
			var sigNode = owner.CreateElement("sig");
			sigNode.SetAttributeValue("name", segmentId);
			return sigNode;
		}
	}
}
