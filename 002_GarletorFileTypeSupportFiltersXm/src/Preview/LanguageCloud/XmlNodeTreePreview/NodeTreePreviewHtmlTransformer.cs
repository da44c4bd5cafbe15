/*
 * Turns an annotated XML file into preview HTML using a stylesheet built into the assembly.
 * Transform works in a fresh temp folder: it makes zero-width characters literal, writes out the
 * embedded XSL, runs the transform, and hands the result to ModifyPreviewHtml. ModifyPreviewHtml
 * adds the embedded script and styles, turns the encoded markers into nodes, and pairs them into
 * sig elements carrying the segment id. The temp folder is removed whether or not these steps
 * succeed.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Xml;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XmlNodeTreePreview
{
	internal class NodeTreePreviewHtmlTransformer
	{
		/// <summary>
		/// Prefix for the embedded resource names: the stylesheet, script and styles all live under
		/// it.
		/// </summary>
		private const string ResourcesPrefix = @"Preview.LanguageCloud.XmlNodeTreePreview.";
		public void Transform(string inputPath, string outputPath)
		{
			string tempDirectory = Path.Combine(Path.GetTempPath(), "xml2_preview_" + Guid.NewGuid().ToString());
			string outputFileInTemp = Path.Combine(tempDirectory, "preview_" + Guid.NewGuid().ToString() + ".html");
			string transformFile = Path.Combine(tempDirectory, "transformation.xsl");

			Directory.CreateDirectory(tempDirectory);
			try
			{
				// The named forms are not among XML's predefined entities and DTDs are ignored, so
				// each entity is swapped for its literal character before parsing.
				string content = File.ReadAllText(inputPath)
					.Replace("&#8203;", "\u200B")
					.Replace("&#8204;", "\u200C").Replace("&zwnj;", "\u200C")
					.Replace("&#8205;", "\u200D").Replace("&zwj;", "\u200D");
				File.WriteAllText(transformFile, EmbeddedResourceProvider.ReadContent(ResourcesPrefix + "transformation.xsl"));
				PreviewXsltTransformation.Transform(tempDirectory, content, transformFile, outputFileInTemp, null, DtdProcessing.Ignore);

				ModifyPreviewHtml(outputFileInTemp, outputPath);
			}
			finally
			{
				// Recursive delete runs on success and on failure, taking the copied stylesheet
				// and intermediate HTML with it.
				Directory.Delete(tempDirectory, true);
			}
		}

		private void ModifyPreviewHtml(string inputPath, string outputPath)
		{
			HtmlDocument document = new HtmlDocument();
			document.Load(inputPath);

			HtmlHeadTweaker.Tweak(document, ResourcesPrefix + "script.js", ResourcesPrefix + "styles.css");

			var bodyNode = document.DocumentNode.SelectSingleNode(@"//body");
			new AnnotationToDummyNodeConverter(new AnnotationTranscoder()).Convert(bodyNode, document);
			// ExpandContained is the pairing mode for this preview. CreateSig builds the element
			// used for each paired segment.
			SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(bodyNode, SegmentMarkerPairingLogic.InsersectHandlingMode.ExpandContained,
				CreateSig);

			document.Save(outputPath);
		}

		/// <summary>
		/// Creates a sig element whose data-segment-id attribute carries the segment id.
		/// </summary>
		private static HtmlNode CreateSig(HtmlDocument owner, string segmentId)
		{
			var node = owner.CreateElement("sig");
			node.SetAttributeValue("data-segment-id", segmentId);
			return node;
		}
	}
}
