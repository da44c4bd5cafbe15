using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Resources;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser
{
    /// <summary>
    /// Wrapper class to manage appending information about overlapping markup
    /// </summary>
    public class OutputWrapper : IOutputWrapper, INativeExtractionContentHandler
    {
        /// <summary>
        /// Calls not handled here go straight through to this handler.
        /// </summary>
        private INativeExtractionContentHandler output;
        /// <summary>
        /// A single counter shared by start, end and placeholder tags, so tag ids run 1, 2, 3
        /// across all tag kinds and are unique within this wrapper.
        /// </summary>
        private int inlineTagCount = 0;
        private int tagPairCount = 0;
        /// <summary>
        /// Ids of structure objects that are currently open, innermost on top; ObjectStartTag
        /// pushes and ObjectEndTag pops.
        /// </summary>
        private Stack<String> objectStack = new Stack<string>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="output">Instance of class that is NativeExtractionFileComponent (output stream) to write to</param>
        public OutputWrapper(INativeExtractionContentHandler output)
        {
            Helper.CheckArgumentNotNull(output, "output");

            this.output = output;
        }

        /// <summary>
        /// Change context
        /// </summary>
        /// <param name="newContexts">New context</param>
        public void ChangeContext(IContextProperties newContexts)
        {
            output.ChangeContext(newContexts);
        }

        /// <summary>
        /// Send start tag to output stream (in inline  position).
        /// </summary>
        /// <param name="tagInfo">Start tag wrapper class</param>
        public void InlineStartTag(IStartTagProperties tagInfo)
        {
            InlineStartTag(tagInfo, false);
        }

        /// <summary>
        /// Send start tag to output stream  (in inline position).
        /// </summary>
        /// <param name="tagInfo"> Start tag wrapper class</param>
        public void InlineStartTag(IStartTagProperties tagInfo, bool allowDuplicate)
        {
            // Passing true keeps whatever tag id the caller already set and does not use up a
            // number from the counter.
            if (!allowDuplicate)
            {
                SetObjectId(tagInfo);
            }

            output.InlineStartTag(tagInfo);
        }

        /// <summary>
        /// Send end tag to output stream (in inline  position).
        /// </summary>
        /// <param name="tagInfo">End tag wrapper class</param>
        public void InlineEndTag(IEndTagProperties tagInfo)
        {
            InlineEndTag(tagInfo, false);
        }

        /// <summary>
        /// Send end tag to output stream (in inline  position).
        /// </summary>
        /// <param name="tagInfo">End tag wrapper class</param>
        public void InlineEndTag(IEndTagProperties tagInfo, bool allowDuplicate)
        {
            if (!allowDuplicate)
            {
                SetObjectId(tagInfo);
            }

            output.InlineEndTag(tagInfo);
        }

        /// <summary>
        /// Send placeholder tag to output stream
        /// </summary>
        /// <param name="tagInfo"></param>
        public void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            InlinePlaceholderTag(tagInfo, true, false);
        }

        /// <summary>
        /// Send placeholder tag to output stream
        /// </summary>
        /// <param name="tagInfo"></param>
        public void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo, bool canMovedFromParent, bool allowDuplicate)
        {
            // A placeholder that must stay inside its parent takes the id of the innermost open
            // object, so one must be open.
            if (!canMovedFromParent)
            {
                if (objectStack.Count == 0)
                {
                    throw new InvalidOperationException(StringResources.PlaceholderPlacementInvalid);
                }

                // Peek, not Pop: the object stays open for more placeholders and for its own end
                // tag.
                Helper.SetObjectId(tagInfo, objectStack.Peek());
            }

            // This is separate from the object id set above; a placeholder can get both.
            if (!allowDuplicate)
            {
                SetObjectId(tagInfo);
            }

            output.InlinePlaceholderTag(tagInfo);
        }

        /// <summary>
        /// Send structure tags to output stream (not in inline  position). Cannot be inside of inline tag
        /// </summary>
        /// <param name="tagInfo"></param>
        public void StructureTag(IStructureTagProperties tagInfo)
        {
            output.StructureTag(tagInfo);
        }

        /// <summary>
        /// Creates structure tags to output stream (not in inline  position) and opens the "XML" object.
        /// </summary>
        /// <param name="tagInfo"></param>
        public void ObjectStartTag(IStructureTagProperties tagProps, string objectId)
        {
            Helper.CheckArgumentNotNull(objectId, "objectId");

            // Only a start tag may open an object; otherwise the stack would not match the
            // document's nesting.
            if (StringHelper.IsEndTag(tagProps.TagContent))
            {
                throw new ArgumentException("'tagProps.TagContent' should represent start tag!", "tagProps");
            }

            Helper.SetObjectId(tagProps, objectId);
            objectStack.Push(objectId);

            StructureTag(tagProps);
        }

        /// <summary>
        /// Creates structure tags to output stream (not in inline  position) and closes the "XML" object.
        /// </summary>
        /// <param name="tagInfo"></param>
        public void ObjectEndTag(IStructureTagProperties tagProps, string objectId)
        {
            Helper.CheckArgumentNotNull(objectId, "objectId");

            if (!StringHelper.IsEndTag(tagProps.TagContent))
            {
                throw new ArgumentException("'tagProps.TagContent' should represent end tag!", "tagProps");
            }

            // Check for an empty stack first, because Pop on an empty Stack throws its own less
            // specific exception.
            if (objectStack.Count == 0)
            {
                throw new InvalidOperationException("There are no opened objects to close!");
            }

            // The object is popped before the comparison, so after a mismatch it is gone from the
            // stack even though this throws.
            if (objectStack.Pop() != objectId)
            {
                throw new InvalidOperationException("There is no mathing start tag!");
            }

            Helper.SetObjectId(tagProps, objectId);
            StructureTag(tagProps);
        }

        /// <summary>
        /// Send text to output stream
        /// </summary>
        /// <param name="textInfo"></param>
        public void Text(ITextProperties textInfo)
        {
            output.Text(textInfo);
        }

        /// <summary>
        /// Pair ids come from their own counter, separate from tag ids, starting at "1". They are
        /// formatted with the invariant culture so the text never depends on locale.
        /// </summary>
        public string NextPairId()
        {
            return (++tagPairCount).ToString(CultureInfo.InvariantCulture);
        }

        #region INativeExtractionContentHandler implementation, but it should not be used

        /// <summary>
        /// These members exist only to satisfy the interface; any call throws.
        /// </summary>
        public void CustomInfo(ICustomInfoProperties info)
        {
            throw new NotSupportedException();
        }

        public void LocationMark(LocationMarkerId markerId)
        {
            throw new NotSupportedException();
        }

        public void LockedContentEnd()
        {
            throw new NotSupportedException();
        }

        public void LockedContentStart(ILockedContentProperties lockedContentInfo)
        {
            throw new NotSupportedException();
        }

        public void RevisionStart(IRevisionProperties revisionInfo)
        {
            throw new NotSupportedException();
        }

        public void RevisionEnd()
        {
            throw new NotSupportedException();
        }

        public void CommentStart(ICommentProperties commentInfo)
        {
            throw new NotSupportedException();
        }

        public void CommentEnd()
        {
            throw new NotSupportedException();
        }

        public void ParagraphComments(ICommentProperties commentInfo)
        {
            throw new NotSupportedException();
        }

        #endregion

        private void SetObjectId(IAbstractBasicTagProperties tagProps)
        {
            inlineTagCount++;
            Helper.SetTagId(tagProps, inlineTagCount.ToString(CultureInfo.InvariantCulture));
        }
    }
}
