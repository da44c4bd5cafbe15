/*
 * Builds the end-of-paragraph character style from a node by resetting FormattingStyle, removing
 * the err attribute and the hlinkClick, hlinkMouseOver and hlinkHOver nodes, and updating language
 * and mapped font.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    internal class EndParaCharStyle : CharStyle
    {
        internal override void SetAttribute(Object node, AbstractResource root)
        {
            var navigator = GetNavigator(node);

            // A node that yields no navigator leaves the earlier FormattingStyle and NodePart
            // untouched.
            if (navigator == null)
                return;

            FormattingStyle = new Hashtable();
            RemoveAttribute(navigator, "err", "");
            RemoveNode(navigator, "hlinkClick", navigator.NamespaceURI);
            RemoveNode(navigator, "hlinkMouseOver", navigator.NamespaceURI);
            RemoveNode(navigator, "hlinkHOver", navigator.NamespaceURI);
            UpdateTargetLanguage(navigator);
            UpdateMappedFont(navigator);
            // NodePart is captured last so it holds every edit made above.
            NodePart = navigator.OuterXml;
        }
    }
}
