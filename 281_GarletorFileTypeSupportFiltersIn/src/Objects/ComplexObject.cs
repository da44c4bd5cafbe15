/*
 * Models one node in a tree of structured content: a node holds paragraphs and child nodes, and
 * Update sets the Parent links through the whole tree. There are two output paths. Output with a
 * parser wraps the paragraphs and children in object start and end tags. Output with a writer
 * writes the raw Header, the paragraphs, the children, any stored footer and a closing tag, so the
 * markup is rebuilt. GetStructureInfo climbs Parent links, so Update must run before it.
 * TotalObjectCount is computed once and then cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    public abstract class ComplexObject : MetaDataContainer, IComplexObject
    {
        /// <summary>
        /// Filled on the first read of TotalObjectCount. Nothing here clears it, so later
        /// AddParagraph or AddObject calls leave the cached count unchanged.
        /// </summary>
        private int? totalObjectCountBuffer;

        public string Id { get; set; }

        public string STof { get; set; }

        public string Header { get; set;}

        /// <summary>
        /// Defaults to the runtime type name. It is lowercased for TagContent and DisplayText but
        /// used as is in the start and end tags of OutputHeader and OutputFooter.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return GetType().Name;
            }
        }

        public virtual SegmentationHint SegmentationHint
        {
            get
            {
                return SegmentationHint.Include;
            }
        }

        public virtual bool CanMovedFromParent
        { 
            get
            {
                return false;
            }
        }
        
        public IList<IParagraph> Paragraphs { get; set; }

        public IList<IComplexObject> ComplexObjects { get; set; }

        public IComplexObject Parent { get; set; }
		
        public int TotalObjectCount
        {
            get
            {
                if (totalObjectCountBuffer == null)
                {
                    // Counts every paragraph, then one for each child plus that child's own total.
                    // Example: 2 paragraphs and one child holding 3 paragraphs and no children
                    // give 2 + 1 + 3 = 6.
                    int total = Paragraphs.Count;
                    foreach (var complexObject in ComplexObjects)
                    {
                        total++;
                        int objectCount = complexObject.TotalObjectCount;
                        total += objectCount;
                    }
                    totalObjectCountBuffer = total;
                }
                
                return totalObjectCountBuffer ?? 0;
            }
        }

        public bool IsEmpty
        {
            get
            {
                if(Header == null) throw new InvalidOperationException("Header property is not initialized.");
                // True only when the first '>' is the last character and '/' comes right before
                // it, meaning a self-closing header. Example: "<Tag a=\"1\"/>" gives true and
                // "<Tag>" gives false.
                return Header.IndexOf('>') == Header.Length - 1 && Header[Header.Length - 2] == '/';
            }
        }

        public virtual string TagContent 
        {
            // Example: Name "Table" and STof "u12" give "<table self=\"u12\">".
            get { return string.Format(CultureInfo.InvariantCulture, "<{0} self=\"{1}\">", Name.ToLower(CultureInfo.InvariantCulture), STof); }
        }

        public virtual string DisplayText 
        {
            get { return Name.ToLower(CultureInfo.InvariantCulture); }
        }

        public virtual bool SkipParagraphContext
        {
            get { return false; }
        }

        /// <summary>
        /// Both lists start empty, so counting, Update and both Output paths can loop over them
        /// without null checks.
        /// </summary>
        public ComplexObject()
        {
            ComplexObjects = new List<IComplexObject>();
            Paragraphs = new List<IParagraph>();
        }

        public void AddParagraph(IParagraph paragraph)
        {
            Paragraphs.Add(paragraph);
        }

        public void AddObject(IComplexObject complexObject)
        {
            ComplexObjects.Add(complexObject);
        }

        #region IContextUpdatableComplexObject Implementation

        public virtual IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            return null;
        }
        
        public virtual void SetCustomContextInfo(IContextInfo context)
        {
        }

        /// <summary>
        /// The base version asks the Parent, so the lookup climbs until some override returns a
        /// value. At the root it gives null. Parent is set only by Update.
        /// </summary>
        public virtual IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory)
        {
            if (Parent != null)
            {
                return Parent.GetStructureInfo(propertiesFactory);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Depth-first and pre-order: a child is yielded before its own descendants. Each child is
        /// cast to ComplexObject by the loop, so every entry must derive from it.
        /// </summary>
        public IEnumerable<T> GetAllChildObjects<T>() where T : ComplexObject {

            foreach (ComplexObject complexObject in ComplexObjects) {
                if (complexObject is T) yield return complexObject as T;

                foreach (T subComplexObject in complexObject.GetAllChildObjects<T>())
                    yield return subComplexObject;
            }

        }

        #region Output Handlers

        public virtual bool IsReferencedBy(Reference reference)
        {
            // A null STof never matches; otherwise STof must equal reference.Self exactly.
            if (STof == null) return false;
            return STof.Equals(reference.Self);
        }

        public virtual void Output(IInxParser parser)
        {
            OutputHeader(parser);
            var processedObjects = new HashSet<IComplexObject>();
            foreach (var paragraph in Paragraphs)
            {
                // A paragraph returns the objects it placed inline. They are output right away and
                // recorded, so the ComplexObjects pass below skips them and does not output them a
                // second time.
                IList<IComplexObject> objects = paragraph.Output(parser);
                parser.OnProgress();
                if (objects != null)
                {
                    foreach (IComplexObject subObject in objects)
                    {
                        subObject.Output(parser);
                        processedObjects.Add(subObject);
                    }
                }
            }
            
            foreach (var complexObject in ComplexObjects)
            {
                if (!processedObjects.Contains(complexObject))
                {
                    complexObject.Output(parser);
                    parser.OnProgress();
                }
            }
            // The footer comes after all paragraphs and remaining children so the end tag closes
            // the whole object.
            OutputFooter(parser);
        }
        
        public virtual void Output(IInxWriter writer)
        {
            writer.Write(Header);
            foreach (var paragraph in Paragraphs)
            {
                paragraph.Output(writer);
            }
            foreach (var complexObject in ComplexObjects)
            {
                complexObject.Output(writer);
            }
            // Footer text stored as metadata goes before the closing tag.
            string footer = GetMetaData("footer");
            if (footer!=null)
            {
                writer.Write(footer);
            }
            // A self-closing header already ends the element, so a closing tag is added only
            // otherwise. Its name comes from the Header, not from Name.
            if (!IsEmpty)
            {
                string currentTagName = StringHelper.TagName(Header);
                string tagContent = string.Format(CultureInfo.InvariantCulture, "</{0}>", currentTagName);
                writer.Write(tagContent);
            }
        }

        /// <summary>
        /// Emits the object as one inline placeholder at the reference point, carrying the
        /// reference's source content. CanMovedFromParent tells the output whether the placeholder
        /// may move.
        /// </summary>
        public virtual void OutputReference(IInxParser parser, Reference reference)
        {
            IPlaceholderTagProperties props = parser.PropertiesFactory.CreatePlaceholderTagProperties(TagContent);
            props.DisplayText = DisplayText;
            Helper.SetSource(props, reference.SourceContent);
            props.SegmentationHint = SegmentationHint;
            
            parser.Output.InlinePlaceholderTag(props, CanMovedFromParent, false);
        }

        #endregion

        #region Update Method

        /// <summary>
        /// Each child gets its Parent before its own Update runs, so updates further down can
        /// already walk up the tree.
        /// </summary>
        public void Update()
        {
            foreach (IParagraph paragraph in Paragraphs)
            {
                paragraph.Parent = this;
                paragraph.Update();
            }
            foreach (IComplexObject complexObject in ComplexObjects)
            {
                complexObject.Parent = this;
                complexObject.Update();
            }
        }

        #endregion
        #region Service Members
        
        protected virtual void OutputHeader(IInxParser parser) 
        {
            string tagContent = "<" + Name + ">";
            IStructureTagProperties propsStartTag = parser.PropertiesFactory.CreateStructureTagProperties(tagContent);
            Helper.SetHeader(propsStartTag, Header);
            CopyMetaDataTo(propsStartTag);
            // Id falls back to "none". OutputFooter uses the same fallback, so the start and end
            // tags pair up.
            parser.Output.ObjectStartTag(propsStartTag, Id ?? "none");
            
        }
        
        protected virtual void OutputFooter(IInxParser parser)
        {
            string tagContent = "</" + Name + ">";
            IStructureTagProperties propsEndTag = parser.PropertiesFactory.CreateStructureTagProperties(tagContent);
            parser.Output.ObjectEndTag(propsEndTag, Id ?? "none");
        }
        #endregion
    }


}
