/*
 * Rewrites an HTML email preview file into a new file ready for display. AlterHtmlDataObjModel
 * reads the input as UTF-8 and then works in order: it rewrites the head, strips href attributes
 * from anchors, recompresses img sources, and turns annotations in the body into sig elements that
 * carry a data-segment-id. Finally it saves the result to the target path. HtmlDocument is state
 * shared by these steps and is replaced on each call, so the helpers only work after a load.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using HtmlAgilityPack;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using SegmentMarkerPairingLogic = Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking.SegmentMarkerPairingLogic;
using PreviewImageUtils = Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging.PreviewImageUtils;

namespace Garletor.FileTypeSupport.Filters.Email.Preview
{
	internal class HtmlPreviewTweaker
	{
		private const string ResourceNamespace = "Garletor.FileTypeSupport.Filters.Email.Preview.Resources";
		private const string ScriptFileResourceName = ResourceNamespace + ".script.js";
		private const string StyleFileResourceName = ResourceNamespace + ".styles.css";
		/// <summary>
		/// Null until the first AlterHtmlDataObjModel call, so calling MarkSegments before that
		/// throws.
		/// </summary>
		protected HtmlDocument HtmlDocument;

		private readonly AnnotationToDummyNodeConverter _annotationToDummyNodeConverter; 

		public HtmlPreviewTweaker()
		{
			_annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
		}

		public void AlterHtmlDataObjModel(string inputHtml, string targetHtml, string generatorVersionString)
		{
			// OptionWriteEmptyNodes makes the saved output write empty elements such as meta and
			// img as self-closed tags.
			HtmlDocument = new HtmlDocument { OptionWriteEmptyNodes = true };
			// inputHtml is a file path, not markup.
			HtmlDocument.Load(inputHtml, Encoding.UTF8);
			UpdateDocumentHeader(generatorVersionString);
			RemoveHrefsFromAnchors(HtmlDocument.DocumentNode);
			CompressImages(HtmlDocument.DocumentNode);
			MarkSegments();

			// FileMode.Create overwrites any existing file at the target path.
			using (var fs = new FileStream(targetHtml, FileMode.Create))
			{
				HtmlDocument.Save(fs);
			}
		}

		protected void MarkSegments()
		{
			// Requires an html element with a body child; if either is missing, the chained
			// SelectSingleNode call throws NullReferenceException.
			var bodyWrapper = HtmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("body");
			_annotationToDummyNodeConverter.Convert(bodyWrapper, HtmlDocument);
			// Where marker ranges intersect, the chosen mode splits the segment markers already
			// present. CreateSigElement builds the wrapper element for each segment id.
			SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(
				bodyWrapper,
				SegmentMarkerPairingLogic.InsersectHandlingMode.SplitPreExisingSegmentMarkers,
				CreateSigElement
			);
		}

		private void UpdateDocumentHeader(String generatorVersionString)
		{
			//Add the script and css files to help create the preview html page.
			var script = ReadEmbeddedFileContent(ScriptFileResourceName);
			var scriptNode = HtmlDocument.CreateElement("script");
			scriptNode.ChildNodes.Append(HtmlDocument.CreateTextNode(Environment.NewLine + script + Environment.NewLine));

			var style = HtmlDocument.CreateElement("style");
			var styleString = ReadEmbeddedFileContent(StyleFileResourceName);
			style.ChildNodes.Append(HtmlDocument.CreateTextNode(Environment.NewLine + styleString + Environment.NewLine));

			//Changes to the document header for the preview
			var compatibilityMetaNode = HtmlDocument.CreateElement("meta");
			compatibilityMetaNode.SetAttributeValue("http-equiv", "X-UA-Compatible");
			compatibilityMetaNode.SetAttributeValue("content", "IE=edge");


			var csMetaNode = HtmlDocument.CreateElement("meta");
			csMetaNode.SetAttributeValue("charset", "UTF-8");
			var generatorMetaNode = HtmlDocument.CreateElement("meta");
			generatorMetaNode.SetAttributeValue("name", "generator");
			generatorMetaNode.SetAttributeValue("content", generatorVersionString);

			var headerNode = HtmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("head");
			// SelectNodes returns null when nothing matches, so an empty sequence is used instead.
			// The list is captured before the new tags are appended, so the removals below only
			// touch the original tags.
			var metaNodes = headerNode.SelectNodes("meta") ?? Enumerable.Empty<HtmlNode>();
			// Each FirstOrDefault removes at most one matching original tag before its replacement
			// is added, so a second duplicate would remain.
			metaNodes.FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible")?.Remove();
			headerNode.ChildNodes.Append(compatibilityMetaNode);
			// The generator name is matched case-insensitively, while the http-equiv value must
			// match exactly.
			metaNodes.FirstOrDefault(x => string.Equals(x.GetAttributeValue("name", ""), "generator", StringComparison.OrdinalIgnoreCase))?.Remove();
			headerNode.ChildNodes.Append(generatorMetaNode);
			metaNodes.FirstOrDefault(x => x.Attributes.Contains("charset"))?.Remove();
			headerNode.ChildNodes.Append(csMetaNode);
			// Appended last, the style and script follow all meta tags in the head.
			headerNode.ChildNodes.Append(style);
			headerNode.ChildNodes.Append(scriptNode);
		}

		private void RemoveHrefsFromAnchors(HtmlNode node)
		{
			if (node.Name == "a")
			{
				int i = 0;
				// RemoveAt shifts later attributes down, so i only advances when nothing was
				// removed. For example, attributes href, class, href leave only class.
				while (i < node.Attributes.Count)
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

			// The recursion reaches anchors at any depth and keeps their other attributes and
			// children.
			foreach (HtmlNode child in node.ChildNodes)
			{
				this.RemoveHrefsFromAnchors(child);
			}
		}

		/// <summary>
		/// Compresses the base64 image sources of all img elements below the given node.
		/// </summary>
		private void CompressImages(HtmlNode node)
		{
			if (node.Name == "img")
			{
				var src = node.GetAttributeValue("src", "");
				if (!String.IsNullOrEmpty(src))
				{
					// A missing or empty src is left unchanged; any other value is replaced by the
					// result of CompressBase64.
					node.SetAttributeValue("src", PreviewImageUtils.CompressBase64(src));
				}
			}
			foreach (HtmlNode child in node.ChildNodes)
			{
				this.CompressImages(child);
			}
		}

		private static string ReadEmbeddedFileContent(string embeddedResName)
		{
			// Resource names are the namespace plus the file name, as in ScriptFileResourceName
			// and StyleFileResourceName.
			Stream strm = Assembly.GetExecutingAssembly().
				GetManifestResourceStream(embeddedResName);
			if (strm == null)
				throw new ArgumentException("Embedded resource not found.", "embeddedResName");
			// Disposing the reader also disposes the resource stream.
			using (StreamReader sr = new StreamReader(strm))
			{
				return sr.ReadToEnd();

			}
		}

		private static HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
		{
			var sigElement = owner.CreateElement("sig");
			// The id comes from the pairing step and is stored as data-segment-id.
			sigElement.SetAttributeValue("data-segment-id", segmentId);

			return sigElement;
		}

	}
}
