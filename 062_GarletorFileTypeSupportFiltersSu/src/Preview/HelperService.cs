/*
 * Builds a small HTML page that shows a centered message, adds an embedded JavaScript resource to
 * its head, and saves the page to a given path. CreateUnsupportedPreviewHtmlPage writes the markup
 * as a string and parses it with HtmlAgilityPack, so that TweakHtmlHead can find the head element.
 * ReadFromResources supplies the script text, or null when the resource is absent; in that case an
 * empty script element is still appended.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
    public static class HelperService
    {
        public static void CreateUnsupportedPreviewHtmlPage(string outputFilePath, string message)
        {
            var document = new StringBuilder();
            document
                .AppendLine("<!DOCTYPE html>")
                .AppendLine("<html>\n<head></head>\n<body>\n<h4 align=\"center\">")
                .AppendLine(message + "\n</h4></body></html>");

            var htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(document.ToString());
            // TweakHtmlHead looks up html/head without checking for null, and the literal markup
            // above is what guarantees both elements exist.
            TweakHtmlHead(htmlDoc);
            htmlDoc.Save(outputFilePath);
        }

        private static void TweakHtmlHead(HtmlDocument htmlDoc)
        {
            // Create the script node for the head of the html
            HtmlNode scriptNode = htmlDoc.CreateElement("script");
            string js = ReadFromResources("Garletor.FileTypeSupport.Filters.Subtitles.Preview.WebResources.scriptForUnsupported.js");
            // Newlines around the script keep it on its own lines inside the script element.
            if (js != null) scriptNode.ChildNodes.Append(htmlDoc.CreateTextNode(Environment.NewLine + js + Environment.NewLine));

            // Grab the root html node
            HtmlNode root = htmlDoc.DocumentNode.SelectSingleNode("html");
            // Get the head tag
            HtmlNode headNode = root.SelectSingleNode("head");
            // Append the new node to the head
            headNode.AppendChild(scriptNode);
        }

        private static string ReadFromResources(string path)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(path))
            {
                // GetManifestResourceStream returns null for an unknown resource name, so the
                // caller gets null instead of an exception.
                if (stream == null) return null;
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
