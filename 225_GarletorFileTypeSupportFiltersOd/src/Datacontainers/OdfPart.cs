using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Odf.Parser;
using Garletor.FileTypeSupport.Filters.Odf.Common;

namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    /// <summary>
    /// One piece of a parsed document, either a tag or its data, together with the context,
    /// sub-segments and metadata needed to write it back.
    /// </summary>
    class OdfPart
    {
        public OdfPart(TagType type)
        {
            // Builds a part from an empty tag with no sub-file, so it always needs storing and
            // gets no filePath metadata.
            this.Initialize(type, new TagInfo(), true);
        }

        public OdfPart(ITagParser tagParser)
        {
            // Copies the parser's current tag so later parsing does not change this part's tag.
            this.Initialize(tagParser.ResultType, tagParser.CopyCurrentTag(), tagParser.IsNeedStoring, tagParser.SubFileInfo.FilePath);

            this.IsNeedTreating = tagParser.IsNeedTreating;
            this.SubFileInfo = tagParser.SubFileInfo;
            this.IsInTextParagraph = tagParser.IsInTextParagraph;
        }

        public TagInfo Tag { get; set; }
        public TagType Type { get; set; }

        public bool IsNeedStoring { get; set; }
        public bool IsNeedTreating { get; set; }

        /// <summary>
        /// If true, the element to which this part belongs is inside a text paragraph
        /// If true, the px and py are ignored as they're only relevant when the element is outside of a text paragraph
        /// </summary>

        public bool IsInTextParagraph { get; set; }

        public FormattingDescription FormatDescription { get; set; }

        public OdfSubFileInfo SubFileInfo { get; set; }

        private IContextProperties contextProperties;

        public IContextProperties ContextProperties
        {
            get { return this.contextProperties; }
            set { this.contextProperties = value; }
        }

        public List<ISubSegmentProperties> SubSegmentProperties { get; set; }

        /// <summary>
        /// An optional data object that can be filled with context specific data
        /// </summary>
        public object CustomObject { get; set; }

        /// <summary>
        /// Convenience property for a metadata value named "full"
        /// </summary>
        public string FullData
        {
            // Key lookups are case-sensitive string comparisons, so "full" and "ID" must match the
            // exact spelling used by other callers.
            get { return this.GetMetadataValue("full"); }
            set { this.AddMetadata("full", value); }
        }

        /// <summary>
        /// Convenience property for a metadata value named "id"
        /// Sometimes no ID is written in the opening tag, but a required ID is given to the closing tag.
        /// In this case we store the same ID on the first tag that we're not otherwise able to match to the closing tag
        /// </summary>
        public string ID
        {
            get { return this.GetMetadataValue("ID"); }
            // Uses AddMetadata without overwrite, so setting ID or FullData a second time throws
            // ArgumentException. Call RemoveMetadata first to replace a value.
            set { this.AddMetadata("ID", value); }
        }

        /// <summary>
        /// Dictionary of any metadata we've stored for this object.
        /// </summary>
        private KeyValueCollection<string, string> Metadata { get; set; }

        /// <summary>
        /// Adds metadata string to this odf part as a key-value-pair
        /// </summary>
        /// <param name="key">The key to store under</param>
        /// <param name="value">The value to store</param>
        /// <param name="overwrite">
        /// True to overwrite keys.
        /// Setting to false results in throwing an exception when the key already exists.
        /// </param>
        public void AddMetadata(string key, string value, bool overwrite = false)
        {
            // Created lazily, so parts without metadata carry no collection. Every reader below
            // handles the null case.
            if (this.Metadata == null)
            {
                this.Metadata = new KeyValueCollection<string, string>();
            }

            this.Metadata.Add(key, value, overwrite);
        }

        public string GetMetadataValue(string key)
        {
            if (this.Metadata == null)
            {
                // Returns null both when nothing is stored and when the key is absent.
                return null;
            }

            return this.Metadata[key];
        }

        public void CopyMetadataToContainer(IMetaDataContainer container)
        {
            if (this.Metadata != null)
            {
                foreach (var item in this.Metadata)
                {
                    // Writes keys in insertion order; how duplicate keys in the container are
                    // handled depends on SetMetaData.
                    container.SetMetaData(item.Key, item.Value);
                }
            }
        }

        public void RemoveMetadata(string key)
        {
            if (this.Metadata == null)
            {
                return;
            }

            this.Metadata.Remove(key);
        }

        public bool ContainsMetadataKey(string key)
        {
            if (this.Metadata == null)
            {
                return false;
            }

            return this.Metadata.ContainsKey(key);
        }

        public void AddSubSegment(ISubSegmentProperties segment)
        {
            if (this.SubSegmentProperties == null)
            {
                this.SubSegmentProperties = new List<ISubSegmentProperties>();
            }
            this.SubSegmentProperties.Add(segment);
        }

        public override string ToString()
        {
            // Throws if Tag has been set to null.
            return this.Tag.Text;
        }

        private void Initialize(TagType type, TagInfo tag, bool isNeedsStoring, string subFilePath = null)
        {
            this.Type = type;
            this.Tag = tag;
            this.IsNeedStoring = isNeedsStoring;

            //Remember the content file path
            if (TagDirectory.IsContentBodyStartTag(this.Tag.TagID))
            {
                // subFilePath is null for parts built from a bare TagType, so the stored value can
                // be null.
                this.AddMetadata("filePath", subFilePath);
            }
        }
    }
}
