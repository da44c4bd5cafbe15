/*
 * Turns the WinForms resources of a compiled assembly into an HTML preview with one page per form.
 * Convert reads the module's embedded resources whose names end in ".resources". If any of them
 * ends in ".g.resources", Convert returns only an unsupported message. Otherwise each resource is
 * read entry by entry into a FormTree, with translated segments in place of text values. The tree
 * is then rendered recursively through the configured control handlers, and the first page in the
 * body is marked active.
 */
using ICSharpCode.Decompiler.Metadata;
using ICSharpCode.Decompiler;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.FormTree;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Resources;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview
{
    public class WinFormToHtmlConverter
    {
        /// <summary>
        /// The outer key is the embedded resource name and the inner key is "controlName.property";
        /// each value is the translated text split into segments with optional ids.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, IList<(string id, string text)>>> _collectedTranslations;

        public WinFormToHtmlConverter(IDictionary<string, IDictionary<string, IList<(string id, string text)>>> collectedTranslations)
        {
            _collectedTranslations = collectedTranslations;
        }

        public HtmlDocument Convert(string sourcePath)
        {
            using var stream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
            using var module = new PEFile(sourcePath, stream);

            var embeddedResources = module.Resources
                .Where(r => r.ResourceType == ResourceType.Embedded)
                .Where(er => er.Name.EndsWith(".resources", StringComparison.Ordinal)).ToList();

            var html = CreateHtmlStructure();

            // One ".g.resources" entry is enough to replace all output with the message, even when
            // WinForms resources are also present.
            if (embeddedResources.Any(r => r.Name.EndsWith(".g.resources", StringComparison.Ordinal)))
            {
                html.body.ChildNodes.Add(CreateNodeWithMessage(html.htmlDocument, StringResources.PreviewForWpfNotSupported));
                return html.htmlDocument;
            }

            ConvertEmbeddedResources(embeddedResources, module, html);

            // If no resource produced a root, a message div is added, which also ensures that
            // ElementAt(0) below finds an element.
            if (html.body.ChildNodes.Count == 0)
            {
                html.body.ChildNodes.Add(CreateNodeWithMessage(html.htmlDocument, StringResources.NoResourcesToPreview));
            }

            // SetAttributeValue replaces the first element's class, so the first page changes from
            // hidden-page to active-page.
            html.body.ChildNodes.ElementAt(0).SetAttributeValue("class", "active-page");

            return html.htmlDocument;
        }

        /// <summary>
        /// Each resource gets its own FormTree, so controls with the same name in different
        /// resources are not merged.
        /// </summary>
        private void ConvertEmbeddedResources(IEnumerable<Resource> embeddedResources, PEFile module, (HtmlDocument htmlDocument, HtmlNode body, HtmlNode head) html)
        {
            foreach (var embRes in embeddedResources)
            {
                var formTree = new FormTree();
                // When this resource has no translations, an empty dictionary is used, so every
                // text property keeps its original value.
                if (!_collectedTranslations.TryGetValue(embRes.Name, out var translationsForResource))
                {
                    translationsForResource = new Dictionary<string, IList<(string id, string text)>>();
                }

                using (var resourceStream = new NetLibrariesResxResourceReader(embRes.TryOpenStream(), null))
                {
                    using var enumerator = resourceStream.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // A false return stops reading this resource only; the tree built so far
                        // is still rendered.
                        if (!ProcessResourceProperty(module, enumerator, translationsForResource, formTree)) break;
                    }
                }

                var root = formTree.GetRoot();
                // A resource whose entries produced no root control adds no page.
                if (root == null) continue;

                var formElementsRoot = ConvertFormTreeToHtml(root, html.htmlDocument);
                formElementsRoot.Attributes.AddAll(new[]
                {
                    ("page-resource-name", embRes.Name),
                    ("class", "hidden-page")
                });

                html.body.ChildNodes.Add(formElementsRoot);
            }
        }

        /// <summary>
        /// Each key is split at its first dot into a control name and a property:
        /// "&gt;&gt;button1.Type" gives control "button1" and property "Type", and "a.b.c" gives
        /// control "a" and property "b.c". A key with no dot returns false.
        /// </summary>
        private bool ProcessResourceProperty(PEFile module, IEnumerator<KeyValuePair<string, object>> enumerator, IDictionary<string, IList<(string id, string text)>> resourceTranslations, FormTree controlTree)
        {
            var key = enumerator.Current.Key;
            var value = enumerator.Current.Value;
            if (key == null)
            {
                throw new Exception("Resource key should never be null");
            }

            // Depending on the used generator the name can come prefixed with ">>"
            if (key.StartsWith(">>", StringComparison.Ordinal))
            {
                key = key.Substring(2);
            }

            // This most likely means that the resource name is not proper
            if (!key.Contains('.'))
            {
                return false;
            }

            var controlName = key.Substring(0, key.IndexOf('.'));
            var property = key.Substring(controlName.Length + 1);

            // A text property is stored as its segmented translation only when one exists under
            // the same "control.property" key; otherwise it falls through to the later branches
            // and keeps its raw value.
            if (property.IsWinFormText() &&
                resourceTranslations.TryGetValue($"{controlName}.{property}", out var segmentedTranslation))
            {
                controlTree.Add(controlName, property, segmentedTranslation);
            }

            // There is no specific ResX entry for the assembly the control is defined in, so we have to work with it
            else if (property == "Type")
            {
                controlTree.Add(controlName, property, value);
                // Only a control whose type is still Unknown after the Type entry is added gets
                // the two extra assembly entries.
                if (controlTree.GetNode(controlName)?.Type == ControlTypes.Unknown)
                {
                    var valueString = value.ToString();
                    // This keeps the text before the first comma of the value, so "Ns.Widget,
                    // WidgetLib" gives "Ns.Widget" as ControlAssemblyName, next to the module name
                    // as AssemblyName.
                    var assemblyName = valueString.Substring(0, valueString.IndexOf(",", StringComparison.Ordinal));
                    controlTree.Add(controlName, "AssemblyName", module.Name);
                    controlTree.Add(controlName, "ControlAssemblyName", assemblyName);
                }
            }
            else
            {
                controlTree.Add(controlName, property, value);
            }

            return true;
        }

        /// <summary>
        /// Rendering is depth-first. The handler for the node's type builds the node's element.
        /// Unless the handler sets HandleChildren to false, each child is converted in Children
        /// order and appended to the handler's attachment node. When the handler sets it to false,
        /// children are not visited here, and the context callback lets the handler render them
        /// itself.
        /// </summary>
        private static HtmlNode ConvertFormTreeToHtml(FormTreeNode root, HtmlDocument htmlDocument)
        {
            var controlHandler = HandlersConfiguration.GetHandlerForControl(root.Type);

            var handlerContext = new ControlHandlerContext
            {
                HtmlDocument = htmlDocument,
                ConvertFormTreeToHtml = node => ConvertFormTreeToHtml(node, htmlDocument)
            };

            var handlerResponse = controlHandler.Handle(root, handlerContext);

            if (!handlerResponse.HandleChildren) return handlerResponse.RootNode;

            foreach (var childNode in root.Children)
            {
                var childHtmlNode = ConvertFormTreeToHtml(childNode, htmlDocument);
                handlerResponse.NodeToAttachTo.ChildNodes.Add(childHtmlNode);
            }

            return handlerResponse.RootNode;
        }

        private (HtmlDocument htmlDocument, HtmlNode body, HtmlNode head) CreateHtmlStructure()
        {
            var htmlDoc = new HtmlDocument();
            var htmlEl = htmlDoc.CreateElement("html");
            var headEl = CreateDocumentHeader(htmlDoc);
            var bodyEl = htmlDoc.CreateElement("body");

            htmlEl.AppendChild(headEl);
            htmlEl.AppendChild(bodyEl);
            htmlDoc.DocumentNode.AppendChild(htmlEl);

            return (htmlDoc, bodyEl, headEl);
        }

        /// <summary>
        /// Builds the head in this order: style, script, generator meta, then UTF-8 charset meta.
        /// The script and CSS text come from embedded resources, so a missing resource throws here
        /// before any page is rendered.
        /// </summary>
        private HtmlNode CreateDocumentHeader(HtmlDocument htmlDocument)
        {
            var headTag = new HtmlNode(HtmlNodeType.Element, htmlDocument, 0) { Name = "head" };

            // Embed the script for the preview
            var script = PreviewResourcesProvider.GetScript();
            var scriptElement = htmlDocument.CreateElement("script");
            scriptElement.ChildNodes.Append(htmlDocument.CreateTextNode(script));
            scriptElement.ChildNodes.Append(htmlDocument.CreateTextNode());

            // Embed the styles for the preview
            var styleElement = htmlDocument.CreateElement("style");
            var content = PreviewResourcesProvider.GetCss(); ;
            styleElement.ChildNodes.Append(htmlDocument.CreateTextNode(content));
            headTag.ChildNodes.Append(styleElement);

            // Add the script tag to the header
            headTag.ChildNodes.Append(scriptElement);

            var metaTag = htmlDocument.CreateElement("meta");
            metaTag.SetAttributeValue("name", "generator");
            metaTag.SetAttributeValue("content", GetAssemblyInformationAsString());
            headTag.ChildNodes.Append(metaTag);

            var chasetTag = htmlDocument.CreateElement("meta");
            chasetTag.SetAttributeValue("charset", "utf-8");
            headTag.ChildNodes.Append(chasetTag);

            return headTag;
        }

        /// <summary>
        /// The result is the assembly name, a space, and the file version read from the assembly's
        /// file on disk.
        /// </summary>
        private static string GetAssemblyInformationAsString()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assemblyName = assembly.GetName().Name;
            var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            return assemblyName + " " + versionInfo.FileVersion;
        }

        /// <summary>
        /// The message is set as inner HTML, so any markup in it is parsed rather than shown as
        /// plain text.
        /// </summary>
        private static HtmlNode CreateNodeWithMessage(HtmlDocument document, string message)
        {
            var div = document.CreateElement("div");
            div.InnerHtml = message;
            return div;
        }
    }
}
