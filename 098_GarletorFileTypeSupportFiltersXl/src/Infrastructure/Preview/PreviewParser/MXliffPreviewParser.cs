/*
 * Makes one forward pass over the XML with three pieces of running state: whether the reader is
 * inside the skeleton element, the key of the latest group, and the id and collected text of an
 * open metadata mark. Skeleton text goes into a buffer that is stored in Skeleton at the end. Each
 * closed mark becomes a correspondence under the current group's key in NodesMap. A second Parse
 * on the same instance replaces Skeleton but adds to NodesMap.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Constants;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewParser
{
    /// <summary>
    /// Reads what the in-context preview of an MXliff document is made from: the HTML skeleton the
    /// document carries, and for each unit group the markup its inline markers stand for, from the
    /// marks of its unit metadata. Groups are keyed as the parser keys their paragraph units.
    /// </summary>
    internal class MXliffPreviewParser
    {
        public string Skeleton { get; private set; }

        public Dictionary<string, List<FormattingTagCorrespondence>> NodesMap { get; } = new Dictionary<string, List<FormattingTagCorrespondence>>();

        /// <summary>
        /// False before Parse runs, since Skeleton is still null.
        /// </summary>
        public bool IsPreviewSupported => !string.IsNullOrEmpty(Skeleton);

        public void Parse(XmlTextReader reader)
        {
            var skeleton = new StringBuilder();
            var groupKey = string.Empty;
            string markId = null;
            var markContent = new StringBuilder();
            var inSkeleton = false;

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Skeleton and marks are matched by qualified name, groups by local name,
                        // so a group element with any prefix counts.
                        if (IsSkeleton(reader.Name))
                        {
                            // An empty skeleton element raises no end element, so setting true for
                            // it would send all later text into the skeleton.
                            inSkeleton = !reader.IsEmptyElement;
                        }
                        else if ("group".Equals(reader.LocalName, StringComparison.Ordinal))
                        {
                            // For example, id="7" gives the key m-tgroup_7. The key is not reset
                            // at the group's end, so it holds until the next group starts.
                            groupKey = "m-tgroup_" + reader.GetAttribute("id");
                        }
                        else if (MXliffConstants.MetadataMark.Equals(reader.Name, StringComparison.Ordinal) && !reader.IsEmptyElement)
                        {
                            markId = reader.GetAttribute("id");
                            markContent.Clear();
                        }
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        // Only text, CDATA and whitespace are collected, so the names of elements
                        // nested in the skeleton or a mark are left out. Skeleton text takes
                        // precedence over mark text.
                        if (inSkeleton)
                        {
                            skeleton.Append(reader.Value);
                        }
                        else if (markId != null)
                        {
                            markContent.Append(reader.Value);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (IsSkeleton(reader.Name))
                        {
                            inSkeleton = false;
                        }
                        else if (MXliffConstants.MetadataMark.Equals(reader.Name, StringComparison.Ordinal) && markId != null)
                        {
                            // A mark without an id attribute left markId null, so its end adds
                            // nothing.
                            AddCorrespondence(groupKey, markId, markContent.ToString());
                            markId = null;
                        }
                        break;
                }
            }

            Skeleton = skeleton.ToString();
        }

        private static bool IsSkeleton(string name)
        {
            return MXliffPreviewConstants.PreviewSkeletonNodeNameWithPrefix.Equals(name, StringComparison.Ordinal) ||
                   MXliffPreviewConstants.PreviewSkeletonNodeName.Equals(name, StringComparison.Ordinal);
        }

        /// <summary>
        /// The first mark with an id in a group is the one kept.
        /// </summary>
        private void AddCorrespondence(string groupKey, string id, string content)
        {
            if (!NodesMap.TryGetValue(groupKey, out var correspondences))
            {
                correspondences = new List<FormattingTagCorrespondence>();
                NodesMap.Add(groupKey, correspondences);
            }

            if (!correspondences.Exists(correspondence => correspondence.Id == id))
            {
                correspondences.Add(new FormattingTagCorrespondence(id, content));
            }
        }
    }
}
