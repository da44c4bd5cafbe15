/*
 * Gathers target metadata values from writer parts into named nodes, then writes them into the
 * document metadata block during the merge. AddWriterParts requires the first part to be
 * "<metadata", passes each part to AddTag, and only then registers UpdateContent for CDATA tags.
 * AddTag uses ContextInfo parts to choose the current node, Text parts to store values, and
 * "<br/>" breaks to split or start items. At merge time, only CDATA inside document metadata is
 * parsed as XML and updated; other CDATA is written as is.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.Merger
{
    /// <summary>
    /// The object of this class changes the file header with target metadata.
    /// </summary>
    internal class FileInfoMerger : IContentUpdater
    {
        private IInxWriter writer;
        /// <summary>
        /// Keyed by XML element name; the same map collects values by currentNodeName and later
        /// matches elements in the metadata XML.
        /// </summary>
        private readonly Dictionary<string, FileInfoNodeBase> nodes;
        private string currentNodeName;
        /// <summary>
        /// True after a ContextInfo part or an empty-line break, and cleared once a value is
        /// stored, so later text counts as part of the same item.
        /// </summary>
        private bool isNewItemStarted;

        public FileInfoMerger(IInxWriter writer)
        {
            this.writer = writer;
            this.nodes = FileInfoXMLNode.GetAllNodes();
        }

        public void AddWriterParts(IList<WriterPart> parts)
        {
            // An empty list makes First() throw before this check.
            if (parts.First().TagContent != "<metadata")
            {
                throw new System.ArgumentException("Invalid file info writer parts. First part is: " + parts.First().TagContent);
            }

            foreach (var part in parts)
            {
                this.AddTag(part);
            }

            // Registration replaces any earlier CDATA updater, because AddContentUpdater assigns
            // by tag.
            this.writer.ContentMerger.AddContentUpdater(TagsEnum.CDATA, this.UpdateContent);
        }

        public void UpdateContent(ITagParser tagParser)
        {
            if (tagParser.IsInDocumentMetaData)
            {
                string fileInfoMetaData = this.GetMetadata(tagParser.ParsedText);
                this.writer.Write(fileInfoMetaData);
            }
            else
            {
                this.writer.Write(tagParser.ParsedText);
            }
        }

        /// <summary>
        /// Adds the specified tag used to enclose metadata.
        /// </summary>
        /// <param name="part">A writer part corresponding to a meta data tag.</param>
        public void AddTag(WriterPart part)
        {
            switch (part.TagType)
            {
                case TagType.Text:
                    {
                        FileInfoNodeBase node;
                        // A ContextInfo part must come before any Text part, since a null key
                        // makes TryGetValue throw; text for unknown node names is dropped.
                        if (this.nodes.TryGetValue(this.currentNodeName, out node))
                        {
                            node.SetValue(part.TagContent, this.isNewItemStarted);
                            this.isNewItemStarted = false;
                        }
                        break;
                    }

                case TagType.ContextInfo:
                    {
                        this.currentNodeName = part.GetMetaData("NodeName");
                        this.isNewItemStarted = true;
                        break;
                    }

                case TagType.StructureTag:
                    {
                        // Only "<br/>" tags that carry delim metadata are handled; other structure
                        // tags are skipped.
                        if (part.TagContent == "<br/>")
                        {
                            var delim = part.GetMetaData("delim");
                            if (delim != null)
                            {
                                this.ProcessBreak(delim);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Processes the specified string delimiter.
        /// </summary>
        /// <param name="strDelim">The string delimiter.</param>
        private void ProcessBreak(string strDelim)
        {
            int intDelim;
            FileInfoNodeBase node;
            // A delim that is not an integer, or a break before a known node, is ignored.
            if (this.nodes.TryGetValue(this.currentNodeName, out node) && int.TryParse(strDelim, out intDelim))
            {
                if (intDelim == 8203)
                { // Chunk separator
                    node.SetValue(intDelim, this.isNewItemStarted);
                    this.isNewItemStarted = false;
                }
                else if (intDelim == -1)
                { // Empty line
                    // An empty line stores nothing and makes the next value start a new item;
                    // other delimiters are ignored.
                    this.isNewItemStarted = true;
                }
            }
        }

        /// <summary>
        /// Gets metadata with target value and with structure same as source file.
        /// </summary>
        /// <param name="sourceMeta">Source file metadata.</param>
        /// <returns>Metadata with target values but with source file structure.</returns>
        public string GetMetadata(string sourceMeta)
        {
            var document = new XmlDocument();
            // LoadXml throws XmlException if the unwrapped CDATA is not well-formed XML.
            document.LoadXml(StringHelper.GetCDataValue(sourceMeta));
            this.SetValues(document);

            // Re-wraps the updated XML so the output keeps the CDATA form of the source.
            return "<![CDATA[" + document.InnerXml + "]]>";
        }

        /// <summary>
        /// Sets target values.
        /// </summary>
        /// <param name="xmlNode">A xmlNode whose values should be changed.</param>
        private void SetValues(XmlNode xmlNode)
        {
            // A matched element is updated but not descended into; an unmatched element with
            // children is searched recursively, and a matched node with no collected value keeps
            // its source content.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                FileInfoNodeBase r;
                if (this.nodes.TryGetValue(node.Name, out r))
                {
                    if (r.HasValue())
                    {
                        r.SetValues(node);
                    }
                }
                else if (node.HasChildNodes)
                {
                    this.SetValues(node);
                }
            }
        }
    }
}
