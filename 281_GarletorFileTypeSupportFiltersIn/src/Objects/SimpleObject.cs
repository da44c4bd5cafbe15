/*
 * Base type for an inline element inside a ParagraphPart. Navigation goes through the
 * ParagraphPart back-reference, which ParagraphPart.Update sets. Subclasses implement output to
 * both the parser and the INX writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    public abstract class SimpleObject
    {
        public SimpleObject()
        {
        }

        internal IParagraph Paragraph
        {
            get
            {
                // This requires both the part and the part's parent to be set; neither is checked
                // for null.
                return this.ParagraphPart.Parent;
            }
        }

        internal IParagraphPart ParagraphPart { get; set; }

        public virtual SimpleObject GetNextObject()
        {
            return GetNextObjects().FirstOrDefault();
        }

        public SimpleObject GetPreviousObject()
        {
            if (this.ParagraphPart != null)
            {
                // An element not found gives -2, and the first element gives -1; both return null.
                int index = this.ParagraphPart.Elements.IndexOf(this) - 1;
                if (index >= 0 && this.ParagraphPart.Elements.Count > index)
                {
                    return this.ParagraphPart.Elements[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Lazily yields the elements after this one's first occurrence, matched by reference. The
        /// result is empty when this element is last or absent.
        /// </summary>
        public virtual IEnumerable<SimpleObject> GetNextObjects()
        {
            bool found = false;
            foreach (SimpleObject element in this.ParagraphPart)
            {
                if (found)
                {
                    yield return element;
                }
                if (element == this)
                {
                    found = true;
                }
            }
        }

        /// <summary>
        /// Elements not of type T are skipped, not ended on, so later matches are still yielded.
        /// </summary>
        public virtual IEnumerable<T> GetNextObjects<T>() where T : SimpleObject
        {
            foreach (SimpleObject element in GetNextObjects())
            {
                T simpleObject = element as T;
                if (simpleObject != null)
                {
                    yield return simpleObject;
                }
            }
        }

        public virtual void RemoveFromParent()
        {
            // The element is removed from the list, but its ParagraphPart reference is left set.
            this.ParagraphPart.Elements.Remove(this);
        }

        internal abstract void Output(IInxParser parser);

        public abstract void Output(IInxWriter writer);
    }
}
