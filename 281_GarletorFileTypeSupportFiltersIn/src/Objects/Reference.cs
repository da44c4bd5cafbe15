/*
 * Represents an inline reference tag that points from a paragraph to another object, keeping its
 * raw source so the writer can reproduce it verbatim. During parsing, neighbouring references that
 * add nothing are first merged into this one. The target is then resolved in a fixed order:
 * complex objects of the paragraph's parent, cross references, index entries, bookmarks,
 * hyperlinks and special tags, and the first match outputs the reference. A reference with no
 * match becomes a "ref" placeholder that carries the merged source.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    public class Reference : SimpleObject
    {
        /// <summary>
        /// Self and Char are read only here. Later merges and AddAce calls extend SourceContent
        /// alone, so both keep the first tag's values.
        /// </summary>
        public Reference(string sourceContent)
        {
            SourceContent = sourceContent;
            Self = StringHelper.AttributeValue(SourceContent, "Self", true);
            Char = StringHelper.AttributeValue(SourceContent, "Char", true);
        }

        internal string SourceContent
        {
            get;
            private set;
        }

        internal string Self
        {
            get;
            private set;
        }

        internal string Char
        {
            get;
            private set;
        }

        internal IComplexObject ReferencedObject
        {
            get
            {
                // Returns the first complex object of the paragraph's parent that claims this
                // reference, or null. Paragraph must already be set.
                foreach (IComplexObject complexObj in Paragraph.Parent.ComplexObjects)
                {
                    if (complexObj.IsReferencedBy(this))
                    {
                        return complexObj;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Checks whether the reference points to any known object regardless of its type
        /// </summary>
        /// <param name="parser"></param>
        /// <returns></returns>
        public virtual bool HasReferencedObjects(IInxParser parser)
        {
            return GetObjectIfReferenced(parser) != null;
        }

        /// <summary>
        /// Merges the current reference with the next one
        /// </summary>
        public void MergeWithNextReference()
        {
            // Unlike MergeWithNextReferences, this absorbs only the immediate next sibling and
            // never checks what either reference points to.
            Reference nextReference = GetNextObject() as Reference;
            if (nextReference != null)
            {
                nextReference.RemoveFromParent();
                SourceContent += nextReference.SourceContent;
            }
        }

        /// <summary>
        /// Checkes if the reference has the same Self attribute with its previous sibling tag
        /// </summary>
        /// <returns></returns>
        public bool IsPreviousTheSame()
        {
            Reference prevReferenceTag = GetPreviousObject() as Reference;
            if (prevReferenceTag != null)
            {
                if (prevReferenceTag.Self == Self)
                {
                    return true;
                }
            }

            return false;
        }

        public override void Output(IInxWriter writer)
        {
            // SourceContent includes any merged neighbours and appended ACE content, so one
            // reference can write several source tags.
            writer.Write(SourceContent);
        }

        internal void AddAce(string aceContent)
        {
            SourceContent += aceContent;
        }

        // Finds the object this reference points to
        private object GetObjectIfReferenced(IInxParser parser)
        {
            // This lookup differs from Output in order: index entries come before cross references
            // here. It only feeds the merge decision, and its result may be a complex object, an
            // index-entry collection, an XR, a Bookmark, a Hyperlink or a SpecialTag.
            foreach (IComplexObject variableTag in Paragraph.Parent.ComplexObjects)
            {
                if (variableTag.IsReferencedBy(this))
                {
                    return variableTag;
                }
            }

            var indexEntries = parser.IndexEntryManager.GetIndexEntries(this);
            if (indexEntries != null)
            {
                return indexEntries;
            }

            XR xrTag = parser.XRManager.GetXR(Self);
            if (xrTag != null)
            {
                return xrTag;
            }

            Bookmark bookmark = parser.BookmarkManager.GetBookmark(this);
            if (bookmark != null)
            {
                return bookmark;
            }

            Hyperlink hyperlink = parser.HyperlinkManager.GetHyperlink(this);
            if (hyperlink != null)
            {
                return hyperlink;
            }

            SpecialTag specialTag = parser.SpecialTagManager.GetTag(Self);
            if (specialTag != null)
            {
                return specialTag;
            }

            return null;
        }

        internal override void Output(IInxParser parser)
        {
            // Merging runs before resolution, so absorbed references are already removed from the
            // paragraph and never produce output of their own.
            MergeWithNextReferences(parser);

            IComplexObject referencedObject = ReferencedObject;
            if (referencedObject != null)
            {
                referencedObject.OutputReference(parser, this);
                Paragraph.AddReferencedObject(referencedObject);
                return;
            }

            XR xrTag = parser.XRManager.GetXR(Self);
            if (xrTag != null)
            {
                xrTag.OutputReference(parser, this);
                return;
            }

            var indexEntries = parser.IndexEntryManager.GetIndexEntries(this);
            if (indexEntries != null)
            {
                IndexTopic topic = null;
                // Each topic not yet marked processed is attached to the paragraph and marked, so
                // a topic shared by several references is attached only once. The reference itself
                // is then output through the last topic enumerated.
                foreach (KeyValuePair<string, IndexTopic> kvp in indexEntries)
                {
                    topic = kvp.Value;
                    if (!parser.IndexEntryManager.IsProcessed(kvp.Key))
                    {
                        Paragraph.AddReferencedObject(topic);
                        parser.IndexEntryManager.AddToProcessed(kvp.Key);
                    }
                }

                topic.OutputReference(parser, this);

                // The IndexEntry Topic can contain a hyperlink
                // Output it even if the Hyperlink has been already processed
                Hyperlink hyperlink = parser.HyperlinkManager.GetHyperlink(this);
                if (hyperlink != null)
                {
                    hyperlink.OutputReference(parser, this);
                }

                return;
            }

            Bookmark bookmark = parser.BookmarkManager.GetBookmark(this);
            if (bookmark != null)
            {
                bookmark.OutputReference(parser, this);
                return;
            }

            Hyperlink hyperlinkTag = parser.HyperlinkManager.GetHyperlink(this);
            if (hyperlinkTag != null)
            {
                hyperlinkTag.OutputReference(parser, this);
                return;
            }

            SpecialTag specialTag = parser.SpecialTagManager.GetTag(Self);
            if (specialTag != null)
            {
                // An autotag special tag is emitted as an autotag and does not return. Control
                // then falls through, so the reference is still output as an unknown-reference
                // placeholder.
                if (!specialTag.IsAutoTag)
                {
                    specialTag.OutputReference(parser, this);
                    return;
                }
                
                specialTag.OutputAutotag(parser);
            }

            // references without a known target
            OutputUnknownReference(parser);
        }

        private void OutputUnknownReference(IInxParser parser)
        {
            // Only the first Self appears in the tag content, for example <ref self="u12">, while
            // the source set on the placeholder holds all merged tags.
            string content = string.Format(CultureInfo.InvariantCulture, "<ref self=\"{0}\">", Self);
            IPlaceholderTagProperties placeholderTag = parser.PropertiesFactory.CreatePlaceholderTagProperties(content);
            placeholderTag.DisplayText = "ref";
            Helper.SetSource(placeholderTag, SourceContent);
            parser.Output.InlinePlaceholderTag(placeholderTag, false, false);
        }

        private void MergeWithNextReferences(IInxParser parser)
        {
            Reference nextReference;
            // RemoveFromParent makes GetNextObject return the following sibling on the next pass,
            // so a run of mergeable references collapses into this one. The first sibling that is
            // not a mergeable Reference stops the loop.
            while ((nextReference = GetNextObject() as Reference) != null)
            {
                if (IsNextReferenceSenseless(parser, nextReference))
                {
                    SourceContent += nextReference.SourceContent;
                    nextReference.RemoveFromParent();
                    continue;
                }

                break;
            }
        }

        // A referenced object may not exist in two cases:
        // - there is no good handler for this tag
        // - this tag is badly formatted <ref ...> -->(empty)
        // A hyperlink also may not be a separate object
        // surrounded with both <ref/> tags
        private bool IsNextReferenceSenseless(IInxParser parser, Reference nextReference)
        {
            // Both targets are resolved again on every pass. The next reference is merged when it
            // resolves to this one's target or to nothing, unless the hyperlink manager knows it
            // or both resolve to the same SpecialTag.
            object  referencedObj = GetObjectIfReferenced(parser);
            object nextReferencedObj = nextReference.GetObjectIfReferenced(parser);
            bool sameReferencedObj = nextReferencedObj == referencedObj;
            bool nextTagIsBadlyFormatted = nextReferencedObj == null;
            bool containsHyperlink = parser.HyperlinkManager.ContainsReference(nextReference);
            bool sameReferenceToSpecialTag = referencedObj is SpecialTag && sameReferencedObj;

            // Two references to one footnote merge, and an XR reference followed by an unresolved
            // one merges. Two unresolved references merge because null equals null, but two
            // references to one special tag stay separate.
            return (sameReferencedObj || nextTagIsBadlyFormatted) && !containsHyperlink && !sameReferenceToSpecialTag;
        }
    }
}
