/*
 * Builds a standalone preview HTML file from an input document. Transform unescapes annotation
 * characters, writes the embedded XSL into a fresh temp folder and runs the XSLT.
 * PrepareAndWriteOutputHtml then reloads the result, rewrites the head, neutralizes link targets,
 * turns annotations into marker nodes and pairs them into "sig" elements. The temp folder is
 * deleted in a finally block once the transform and output step end, whether or not they throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview.Resources;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Xslt;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview
{
	public static class NodeTreePreviewTransformer
	{
		private const string ResourcesPrefix = "ImplementationHelpers.NodeTreePreview.Resources.";
		
		private static readonly string ScriptResource = ResourcesPrefix + "script.js";
		private static readonly string StyleResource = ResourcesPrefix + "styles.css";
		
		public static void Transform(string inputPath, string outputPath)
		{
			// A GUID in the folder name gives every call its own working directory.
			string previewDir = Path.Combine(Path.GetTempPath(), "preview_" + Guid.NewGuid());
			string intermediateOutput = Path.Combine(previewDir, "preview_" + Guid.NewGuid() + ".html");
			string xslPath = Path.Combine(previewDir,"transformation.xsl");
			
			Directory.CreateDirectory(previewDir);
			
			string contentWithAnnotationUnescaped = GetContentWithAnnotationUnescaped(inputPath);
			WriteTransformationXslResources(xslPath);
			try
			{
				PreviewXsltTransformation.Transform(contentWithAnnotationUnescaped, xslPath, intermediateOutput);
				PrepareAndWriteOutputHtml(intermediateOutput, outputPath);
			}
			finally
			{
				Directory.Delete(previewDir, true);
			}
		}

		public static void WriteTransformationXslResources(string transformFilePath)
		{
			File.WriteAllText(transformFilePath, EmbeddedResourceProvider.ReadContent(ResourcesPrefix + "transformation.xsl"));
		}
		
		public static void PrepareAndWriteOutputHtml(string inputFilePath, string outputFilePath)
		{
			var document = new HtmlAgilityPack.HtmlDocument();
			document.Load(inputFilePath);
			TweakHtmlHead(document);
			TweakHtmlDocument(document);
			document.Save(outputFilePath);
		}

		/// <summary>
		/// Adds or replaces head content. The existing meta list is captured once, so the
		/// replacements appended below are never removed. Only the first existing match of each
		/// kind is dropped. Final order: compatibility meta, charset, generator, style, script.
		/// </summary>
		private static void TweakHtmlHead(HtmlAgilityPack.HtmlDocument document)
		{
			var jsScriptElem = document.CreateElement("script");
			jsScriptElem.ChildNodes.Append(document.CreateTextNode(Environment.NewLine + EmbeddedResourceProvider.ReadContent(ScriptResource) + Environment.NewLine));
			var cssStyleElem = document.CreateElement("style");
			cssStyleElem.ChildNodes.Append(document.CreateTextNode(Environment.NewLine + EmbeddedResourceProvider.ReadContent(StyleResource) + Environment.NewLine));
			
			var viewportMetaElem = document.CreateElement("meta");
			viewportMetaElem.SetAttributeValue("http-equiv", "X-UA-Compatible");
			viewportMetaElem.SetAttributeValue("content", "IE=edge");

			var charsetMetaElem = document.CreateElement("meta");
			charsetMetaElem.SetAttributeValue("charset", "utf-8");

			var generatorMetaElem = document.CreateElement("meta");
			generatorMetaElem.SetAttributeValue("name", "generator");
			generatorMetaElem.SetAttributeValue("content", GetAssemblyNameAndVersion());
			
			var htmlElem = GetHtmlElement(document);
			var headElem = GetHeadElem(document, htmlElem);
			
			var existingMetaTagsInHead = headElem.SelectNodes("meta");
			if (existingMetaTagsInHead != null)
			{
				existingMetaTagsInHead
					.FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible")
					?.Remove();
			}
			headElem.ChildNodes.Append(viewportMetaElem);
			if (existingMetaTagsInHead != null)
			{
				existingMetaTagsInHead
					.FirstOrDefault(x => x.GetAttributeValue("charset", null) != null)
					?.Remove();
			}
			headElem.ChildNodes.Append(charsetMetaElem);
			if (existingMetaTagsInHead != null)
			{
				existingMetaTagsInHead
					.FirstOrDefault(x => string.Equals(x.GetAttributeValue("name", ""), "generator", StringComparison.OrdinalIgnoreCase))
					?.Remove();
			}
			headElem.ChildNodes.Append(generatorMetaElem);
			headElem.ChildNodes.Append(cssStyleElem);
			headElem.ChildNodes.Append(jsScriptElem);
		}
		
		private static void TweakHtmlDocument(HtmlAgilityPack.HtmlDocument document)
		{

			// This one must happen first:
			RemoveHrefsFromAnchors(document.DocumentNode);

			// Annotations must become marker nodes before pairing, because pairing only recognizes
			// SegmentMarkerDummyNode instances.
			var transcoder = new AnnotationTranscoder();

			var refactorAnnotations = new AnnotationToDummyNodeConverter(transcoder);
			refactorAnnotations.Convert(document.DocumentNode, document);

			// This mode wraps partial segment pieces inside existing tags instead of splitting the
			// tags.
			SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(
				document.DocumentNode,
				SegmentMarkerPairingLogic.InsersectHandlingMode.BreakUpMarkerAroundExistingTags,
				(owner, segmentId) =>
				{
					var segmentElement = owner.CreateElement("sig");
					segmentElement.SetAttributeValue("data-segment-id", segmentId);
					return segmentElement;
				}
			);
		}
		
		/// <summary>
		/// Recurses through every node and sets any href on an "a" element to javascript:void(0).
		/// </summary>
		private static void RemoveHrefsFromAnchors(HtmlNode node)
		{
			if (node.Name == "a")
			{
				foreach (var htmlAttribute in node.Attributes)
				{
					if (htmlAttribute.Name == "href")
					{
						htmlAttribute.Value = "javascript:void(0)";
					}
				}
			}
			
			foreach (var childNode in node.ChildNodes)
			{
				RemoveHrefsFromAnchors(childNode);
			}
		}

		private static string GetContentWithAnnotationUnescaped(string inputPath)
		{
			string content = File.ReadAllText(inputPath);
			
			// We need to unescape our annotation characters in case they were escaped
			return content
				.Replace("&#8203;", "\u200b")
				.Replace("&#8204;", "\u200c")
				.Replace("&zwnj;", "\u200c")
				.Replace("&#8205;", "\u200d")
				.Replace("&zwj;", "\u200d");
		}
		
		private static HtmlNode GetHtmlElement(HtmlDocument document)
		{
			// When there is no top-level html element, every top-level node is moved into a new
			// one.
			var htmlNode = document.DocumentNode.SelectSingleNode("html");
			if (htmlNode == null)
			{
				htmlNode = document.CreateElement("html");
				MoveNodesTo(document.DocumentNode.ChildNodes, htmlNode);
				document.DocumentNode.AppendChild(htmlNode);
			}

			return htmlNode;
		}
		
		private static HtmlNode GetHeadElem(HtmlDocument document, HtmlNode htmlElement)
		{
			// An existing head child is reused. A newly created head is not yet a child, so it is
			// inserted first.
			var headNode = htmlElement.SelectSingleNode("head") ?? document.CreateElement("head");
			if (!htmlElement.ChildNodes.Contains(headNode))
			{
				htmlElement.ChildNodes.Insert(0, headNode);
			}
			return headNode;
		}
		
		private static void MoveNodesTo(HtmlNodeCollection childNodes, HtmlNode destinationNode)
		{
			// A snapshot copy is needed because each Remove shrinks the collection being iterated.
			foreach (var node in childNodes.ToList())
			{
				node.Remove();
				destinationNode.AppendChild(node);
			}
		}

		private static string GetAssemblyNameAndVersion()
		{
			// Returns the assembly's simple name, a space, then its file version.
			var assembly = Assembly.GetExecutingAssembly();
			var name = assembly.GetName().Name;
			var version = FileVersionInfo.GetVersionInfo(assembly.Location);
			return name + " " + version.FileVersion;
		}
	}
}
