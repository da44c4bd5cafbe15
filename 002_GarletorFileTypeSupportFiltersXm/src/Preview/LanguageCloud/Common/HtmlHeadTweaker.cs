/*
 * Rewrites the head of an HTML preview page. It embeds a script and a stylesheet read from
 * embedded resources. It also sets three meta tags, X-UA-Compatible, charset and generator, to
 * fixed values, replacing an existing tag of each kind. Every new element is appended at the end
 * of the head.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common.Properties;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common
{
    internal static class HtmlHeadTweaker
    {
        
        public static void Tweak(HtmlDocument document, string scriptResource, string styleResource)
        {
            // script can contain "<" and ">" chars, so it is not able to make "Value" as inner text,
            // otherwise these chars are escaped and display as text. And we have to use 'CreateTextNode'.
            var script = document.CreateElement("script");
            script.ChildNodes.Append(document.CreateTextNode(EmbeddedResourceProvider.ReadContent(scriptResource)));

            var style = document.CreateElement("style");
            style.ChildNodes.Append(document.CreateTextNode(EmbeddedResourceProvider.ReadContent(styleResource)));
            
            var metaXUaCompatible = document.CreateElement("meta");
            metaXUaCompatible.SetAttributeValue("http-equiv", "X-UA-Compatible");
            metaXUaCompatible.SetAttributeValue("content", "IE=edge");
            
            var metaCharset = document.CreateElement("meta");
            metaCharset.SetAttributeValue("charset", "utf-8");
            
            var versionInfo = document.CreateElement("meta");
            versionInfo.SetAttributeValue("name", "generator");
            versionInfo.SetAttributeValue("content", AssemblyNameAndVersionProvider.GetAsString());

            var head = document.DocumentNode.SelectSingleNode("//head");
            var metas = head.SelectNodes("meta");

            // Only the first match is removed, so any further duplicates stay. The http-equiv
            // value must match exactly, including case.
            var xUaCompatibleMetaNode = metas.FirstOrDefault(x => x.GetAttributeValue("http-equiv", string.Empty) == "X-UA-Compatible");
            xUaCompatibleMetaNode?.Remove();
            head.ChildNodes.Append(metaXUaCompatible);
            
            
            // Any meta with a charset attribute counts, whatever its value, so for example
            // charset="iso-8859-1" is replaced by utf-8.
            var charsetMetaNode = metas.FirstOrDefault(x => x.GetAttributeValue("charset", null) != null);
            charsetMetaNode?.Remove();
            head.ChildNodes.Append(metaCharset);
            
            // Unlike the X-UA-Compatible check, the name is compared case-insensitively, so
            // name="Generator" is also replaced.
            var versionInfoMetaNode = metas.FirstOrDefault(x => string.Equals(x.GetAttributeValue("name", string.Empty), "generator", StringComparison.InvariantCultureIgnoreCase));
            versionInfoMetaNode?.Remove();
            head.ChildNodes.Append(versionInfo);
            
            // Appended after all three metas, with the style before the script, so the script
            // comes last in the head.
            head.ChildNodes.Append(style);
            head.ChildNodes.Append(script);
        }
    }
}
