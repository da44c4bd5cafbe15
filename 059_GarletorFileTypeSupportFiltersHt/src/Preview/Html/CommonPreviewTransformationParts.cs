/*
 * Turns the generated HTML into the final preview page. The head gets an embedded script, a
 * stylesheet, and compatibility, generator and charset meta tags. The body has link targets
 * removed, and encoded annotations become marker nodes that are paired into "sig" elements named
 * by segment id. The page is saved as UTF-8. The annotation characters must be unescaped from the
 * raw text first (GetContentWithAnnotationUnescaped), then ModifyPreviewHtml runs. When the
 * preview is zipped with dependency files, WritePreviewZipManifestFile records where the main page
 * sits inside the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.Html.Preview.Resources;
using SegmentElementCreator =
    Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking.
        SegmentMarkerPairingLogic.SegmentElementCreator;

namespace Garletor.FileTypeSupport.Filters.Html.Preview.Html
{
  /// <summary>
  /// The zero width space is escaped as &#8203;; we want to unescape those to ensure that only particular elements
  /// (ignored and segment markers) produce a zero width space when encountered in the DOM.
  /// </summary>
  internal static class CommonPreviewTransformationParts
  {
    /// <summary>
    /// Tweaks the head before the body; both work on the same parsed document, which is saved only
    /// once at the end.
    /// </summary>
    public static void ModifyPreviewHtml(string inputContent, string outputPath)
    {
      var htmlDocument = new HtmlDocument();
      htmlDocument.LoadHtml(inputContent);

      TweakHtmlHead(htmlDocument);
      TweakHtmlDocument(htmlDocument);

      // ensure HTML5 documents always use UTF-8 encoding by using UTF8Encoding(true) to create the encoding.
      htmlDocument.Save(outputPath, new UTF8Encoding(true));
    }

    /// <summary>
    /// Builds the new nodes first and finds or creates html and head only afterwards. New nodes are
    /// appended in this order: X-UA-Compatible meta, generator meta, charset meta, style, script.
    /// All of them follow the source document's own head content.
    /// </summary>
    public static void TweakHtmlHead(HtmlDocument document)
    {
      var headScript = HtmlPreviewResourcesProvider.GetScript();
      var embeddedScript = document.CreateElement("script");
      // The script text is wrapped in newlines so it sits on its own lines inside the tag.
      embeddedScript.ChildNodes.Append(document.CreateTextNode(Environment.NewLine + headScript + Environment.NewLine));

      var headCss = document.CreateElement("style");
      var embeddedCss = HtmlPreviewResourcesProvider.GetCss();
      headCss.ChildNodes.Append(document.CreateTextNode(Environment.NewLine + embeddedCss + Environment.NewLine));

      var ua = document.CreateElement("meta");
      ua.SetAttributeValue("http-equiv", "X-UA-Compatible");
      ua.SetAttributeValue("content", "IE=edge");

      var characterSet = document.CreateElement("meta");
      characterSet.SetAttributeValue("charset", "UTF-8");

      var generator = document.CreateElement("meta");
      generator.SetAttributeValue("name", "generator");
      // The value is the executing assembly's name, a space, and its file version.
      generator.SetAttributeValue("content", GetAssemblyNameAndVersion());

      var htmlElem = GetHtmlElement(document);
      var headElem = GetHeadElem(document, htmlElem);
      //the space share the head of html document with the source document
      //  so remove the old ones.
      var metaElements = headElem.SelectNodes("meta");
      // The list is taken before anything is appended, so only the source's own meta tags can
      // match. Only the first match of each kind, among the head's direct meta children, is
      // removed.
      metaElements?.FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible")?.Remove();
      headElem.ChildNodes.Append(ua);

      metaElements?.FirstOrDefault(x => string.Equals(x.GetAttributeValue("name", ""), "generator", StringComparison.OrdinalIgnoreCase))?.Remove();
      headElem.ChildNodes.Append(generator);

      metaElements?.FirstOrDefault(x => x.Attributes.Contains("charset"))?.Remove();
      headElem.ChildNodes.Append(characterSet);

      headElem.ChildNodes.Append(headCss);
      headElem.ChildNodes.Append(embeddedScript);
    }

    /// <summary>
    /// If the document has no top-level html element, every top-level node is moved into a new one,
    /// so a head can always be placed inside html.
    /// </summary>
    private static HtmlNode GetHtmlElement(HtmlDocument document)
    {
      var htmlElem = document.DocumentNode.SelectSingleNode("html");
      if (htmlElem == null)
      {
        htmlElem = document.CreateElement("html");
        MoveNodesTo(document.DocumentNode.ChildNodes, htmlElem);
        document.DocumentNode.AppendChild(htmlElem);
      }
      return htmlElem;
    }

    /// <summary>
    /// An existing head is already a child and is returned as is. A new head is inserted as the
    /// first child of html.
    /// </summary>
    private static HtmlNode GetHeadElem(HtmlDocument document, HtmlNode htmlElement)
    {
      var headElem = htmlElement.SelectSingleNode("head") ?? document.CreateElement("head");
      if (!htmlElement.ChildNodes.Contains(headElem))
      {
        htmlElement.ChildNodes.Insert(0, headElem);
      }

      return headElem;
    }

    /// <summary>
    /// Strips href attributes first, so anchors in the preview carry no link target. Then it
    /// converts annotations to dummy nodes before the segment markers are paired, and intersecting
    /// markers are ignored.
    /// </summary>
    public static void TweakHtmlDocument(HtmlDocument document)
    {
      RemoveHrefsFromAnchors(document.DocumentNode);
      var converter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
      converter.Convert(document.DocumentNode, document);

      SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(document.DocumentNode,
          SegmentMarkerPairingLogic.InsersectHandlingMode.Ignore,
          (owner, segmentId) =>
          {
            var segment = owner.CreateElement("sig");
            segment.SetAttributeValue("name", segmentId);
            return segment;
          });
    }

    private static void MoveNodesTo(IEnumerable<HtmlNode> childNodes, HtmlNode destinationNode)
    {
      // Iterates over a copy, because Remove changes the collection being enumerated.
      foreach (var childNode in childNodes.ToList())
      {
        childNode.Remove();
        destinationNode.AppendChild(childNode);
      }
    }

    /// <summary>
    /// Expects mainPreviewFile to start with folder. For folder "C:\t\abc" and file
    /// "C:\t\abc\out\p.html", the stored path is "out\p.html" after leading separators are trimmed.
    /// </summary>
    public static void WritePreviewZipManifestFile(string folder, string mainPreviewFile)
    {
      // we do not use the GARLETOR.preview_manifest.json as this name can conflict with file names used in the 
      // TTX files; we use file name with a small 'garletor_' prefix to ensure the file name is still recognizeable
      // when zipped but does not appear in the tmx xml file (upper vs lowercase).
      string previewManifestFileName = Path.Combine(folder, "garletor_preview_manifest.json");
      string manifestContent = JsonConvert.SerializeObject(new { main_preview_document_relative_path = mainPreviewFile.Substring(folder.Length).Trim('\\', '/') });
      File.WriteAllText(previewManifestFileName, manifestContent);
    }

    /// <summary>
    /// Both the numeric and the named entity forms are replaced for U+200C and U+200D. For U+200B
    /// only the numeric form is replaced.
    /// </summary>
    public static string GetContentWithAnnotationUnescaped(string inputPath)
    {
      var content = File.ReadAllText(inputPath);

      // unencode the content for the three annotation characters
      content = content.Replace("&#8203;", "\u200b");
      content = content.Replace("&#8204;", "\u200c");
      content = content.Replace("&zwnj;", "\u200c");
      content = content.Replace("&#8205;", "\u200d");
      content = content.Replace("&zwj;", "\u200d");

      return content;
    }

    /// <summary>
    /// Recurses over the whole tree and removes every href on each anchor, including duplicates.
    /// </summary>
    private static void RemoveHrefsFromAnchors(HtmlNode node)
    {
      if (node.Name == "a")
      {
        var index = 0;
        while (index < node.Attributes.Count)
        {
          if (node.Attributes[index].Name == "href")
          {
            // The index is not advanced after a removal, because the next attribute moves into
            // this slot.
            node.Attributes.RemoveAt(index);
            continue;
          }
          index++;
        }
      }
      foreach (var child in node.ChildNodes)
      {
        RemoveHrefsFromAnchors(child);
      }
    }

    private static string GetAssemblyNameAndVersion(Assembly assemblyToInspect)
    {
      var assemblyName = assemblyToInspect.GetName().Name;
      var fileVersionInfo = FileVersionInfo.GetVersionInfo(assemblyToInspect.Location);
      return assemblyName + " " + fileVersionInfo.FileVersion;
    }

    private static string GetAssemblyNameAndVersion() => GetAssemblyNameAndVersion(Assembly.GetExecutingAssembly());
  }
}
