using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// An item of bilingual content model markup: text, tags, and the containers that hold them.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class MarkupData : MetadataContainer
    {
        /// <summary>
        /// The kind of the item in its serialized form.
        /// </summary>
        [JsonProperty("type", Order = -10)]
        public abstract string Type { get; }

        [JsonProperty("id", Order = -9)]
        public string Id { get; set; }

        /// <summary>
        /// The container the item is in, or null.
        /// </summary>
        public MarkupDataContainer Parent { get; set; }

        /// <summary>
        /// The position of the item in its parent, or -1.
        /// </summary>
        public int IndexInParent => Parent?.IndexOf(this) ?? -1;

        /// <summary>
        /// The paragraph the item is in, or null.
        /// </summary>
        public Paragraph ParentParagraph
        {
            get
            {
                for (MarkupData item = this; item != null; item = item.Parent)
                {
                    if (item is Paragraph paragraph)
                    {
                        return paragraph;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The paragraph unit the item is in, or null.
        /// </summary>
        public ParagraphUnit ParentParagraphUnit => ParentParagraph?.ParentParagraphUnit;

        /// <summary>
        /// The segment the item is in (the item itself when it is one), or null.
        /// </summary>
        public Segment ParentSegment
        {
            get
            {
                for (MarkupData item = this; item != null; item = item.Parent)
                {
                    if (item is Segment segment)
                    {
                        return segment;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The skeleton of the file the item is in, or null.
        /// </summary>
        protected Skeleton.FileSkeleton Skeleton => ParentParagraphUnit?.ParentFile?.Skeleton;

        public abstract void AcceptVisitor(BcmVisitor visitor);

        /// <summary>
        /// Takes the item out of its parent.
        /// </summary>
        public void RemoveFromParent()
        {
            Parent?.Remove(this);
        }

        /// <summary>
        /// A deep copy of the item, without a parent.
        /// </summary>
        public MarkupData Clone() => CloneItem();

        protected virtual MarkupData CloneItem()
        {
            var clone = (MarkupData)MemberwiseClone();
            clone.Parent = null;
            clone.CopyMetadataFrom(this);
            return clone;
        }

        public override string ToString() => string.Empty;
    }
}
