/*
 * Holds the data carriers used by the ODF filter. TagProperties records a tag's name, type and
 * whether it needs treating or storing. UserAppliedFormatting maps a tag string back to a
 * UserFormattingType. WriterPart is one piece of content with its tag type, formatting, metadata
 * and flags that steer reading, writing and deletion.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Odt;

namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    internal class TagProperties
    {
        public TagProperties(string name, TagType tagType, bool needTreating, bool needStoring)
        {
            Name = name;
            TagType = tagType;
            NeedTreating = needTreating;
            NeedStoring = needStoring;
        }
        public TagType TagType { get; set; }
        public bool NeedTreating { get; set; }
        public bool NeedStoring { get; set; }
        public string Name { get; set; }
    }

    // Helper class to find UserAppliedFormatting
    public static class UserAppliedFormatting
    {
        public static UserFormattingType GetFormattingType(string studioTag)
        {
            // Values are checked in enum declaration order, and the first whose GetTagContent
            // equals studioTag exactly is returned.
            foreach (UserFormattingType item in System.Enum.GetValues(typeof(UserFormattingType)))
            {
                if (item.GetTagContent() == studioTag)
                {
                    return item;
                }
            }

            // Reached when no value matches, including a null studioTag unless some value's tag
            // content is also null.
            throw new System.ArgumentException(string.Format(OdtStringResources.Error_InvalidStudioTag, studioTag));
        }
    }

    internal class WriterPart
    {
        public WriterPart()
        {
            // Both constructors leave a new part marked for processing.
            IsNeedsProcessing = true;
        }

        public WriterPart(TagType type, string content)
            : this()
        {
            Type = type;
            TagContent = content;
        }

        /// <summary>
        /// Custom attributes of returned segment element
        /// </summary>
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// ID of element inside XPage node - helper for segment id
        /// </summary>
        public string ID
        {
            get
            {
                // Yields null both when Metadata is unset and when it lacks an "ID" key.
                if (Metadata != null && Metadata.TryGetValue("ID", out string id))
                {
                    return id;
                }

                return null;
            }
        }

        public IFormattingGroup Formatting { get; set; }

        public TagType Type { get; set; }

        public string TagContent { get; set; }
        public string DisplayText { get; set; }

        // For CreateElementsXpath logic (writing) or read preivew
        public bool IsReadyToWrite { get; set; }

        // For reader logic - to defintely read this one or not ?
        public bool IsNeedsProcessing { get; set; }

        // For CreateElementsXpath logic (to remove it when it will be written)
        public bool IsNeedsToBeDeleted { get; set; }

        public override string ToString()
        {
            System.Text.StringBuilder metadata = new System.Text.StringBuilder();
            if (Metadata != null)
            {
                foreach (var metadataItem in Metadata)
                {
                    // Each pair is appended with two leading spaces and a bar, e.g. ID=1 becomes '
                    // |ID="1"'.
                    metadata.Append(string.Format("  |{0}=\"{1}\"", metadataItem.Key, metadataItem.Value));
                }
            }

            // With TagContent "b" and Metadata {ID=1} this gives 'b #  |ID="1"'; with no metadata
            // it ends at "#".
            return string.Format("{0} #{1}", TagContent, metadata);
        }
    }
}
