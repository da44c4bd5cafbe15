/*
 * Keeps string key/value metadata in a dictionary that is created on the first SetMetaData call,
 * so a container that never receives metadata keeps it null and HasMetadata reports false.
 * SetMetaData keeps the first value stored for a key unless overwrite is passed. Copies into
 * another MetadataContainer go through that call, so they never replace values the target already
 * has. CopyMetadataToFormatting turns a part's metadata into a group of "Other" formatting items.
 */
#region Using directives

using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.ContentInfo;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Collections.Generic;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

    /// <summary>
    /// Dictionary of metadata.
    /// </summary>
    internal class MetadataContainer
    {
        /// <summary>
        /// Container for meta data.
        /// Structures and formattings.
        /// </summary>
        private Dictionary<string, string> metadata;

        public MetadataContainer()
        {
            // Stays null until the first SetMetaData, which is what HasMetadata tests.
            this.metadata = null;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="metaData"></param>

        public MetadataContainer(IEnumerable<KeyValuePair<string, string>> metaData)
            : this()
        {
            // A null sequence leaves the container empty; for duplicate keys in the sequence, the
            // first value wins.
            this.CopyMetadataFromContainer(metaData);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source"></param>

        protected MetadataContainer(MetadataContainer source)
            : this()
        {
            // The source pushes its entries into this still-empty container, so every entry is
            // copied.
            source.CopyMetadataToContainer(this);
        }

        public bool HasMetadata
        {
            get
            {
                return this.metadata != null;
            }
        }

        /// <summary>
        /// Avoid double storing of metadata which must be passed in two containess.
        /// </summary>
        /// <param name="part"></param>
        /// <param name="formattingFactory"></param>
        public static void CopyMetadataToFormatting(WriterPart part, IFormattingItemFactory formattingFactory)
        {
            // With no metadata, part.Formatting is left as it was.
            if (null == part.metadata)
            {
                return;
            }

            var formatting = formattingFactory.CreateFormatting();
            foreach (var item in part.metadata)
            {
                // Every pair except the "CFBefore" key becomes an Other formatting item.
                if (item.Key != "CFBefore")
                {
                    formatting.Add(formattingFactory.Other(item.Key, item.Value));
                }
            }

            // Replaces the part's previous formatting: metadata {CFBefore, X} yields a group with
            // only X.
            part.Formatting = formatting;
        }

        public void SaveFormattingInMetadata(IFormattingGroup formatting)
        {
            if (null == formatting)
            {
                return;
            }

            foreach (var item in formatting)
            {
                // Keys already present keep their old values because overwrite is not passed.
                this.SetMetaData(item.Key, item.Value.StringValue);
            }
        }

        public void SetMetaData(string key, string value, bool overwrite = false)
        {
            if (null == this.metadata)
            {
                this.metadata = new Dictionary<string, string>();
            }

            // Example: SetMetaData("a","1") then SetMetaData("a","2") leaves "1". A key stored
            // with a null value reads back as null, so it counts as absent and can be replaced.
            if (!overwrite && null != this.GetMetaData(key))
            {
                return;
            }

            this.metadata[key] = value;
        }

        public string GetMetaData(string key)
        {
            if (null == this.metadata)
            {
                return null;
            }

            // Returns null both for a missing key and for a stored null value.
            if (this.metadata.ContainsKey(key))
            {
                return this.metadata[key];
            }

            return null;
        }

        public void CopyMetadataToContainer(IMetaDataContainer container)
        {
            if (null != this.metadata)
            {
                foreach (var formatting in this.metadata)
                {
                    container.SetMetaData(formatting.Key, formatting.Value);
                }
            }
        }

        public void CopyMetadataToContainer(MetadataContainer container)
        {
            if (null != this.metadata)
            {
                foreach (var formatting in this.metadata)
                {
                    // Keys the target already holds keep their values, since overwrite is not
                    // passed.
                    container.SetMetaData(formatting.Key, formatting.Value);
                }
            }
        }

        private void CopyMetadataFromContainer(IEnumerable<KeyValuePair<string, string>> metaData)
        {
            if (null != metaData)
            {
                foreach (var item in metaData)
                {
                    this.SetMetaData(item.Key, item.Value);
                }
            }
        }
    }
}
