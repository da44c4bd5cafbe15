using System;

using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical
{
    /// <summary>
    ///  Logical representation of a slicer.
    /// </summary>
    public class SlicerWrapper : BaseComponentWrapper
    {
        /// <summary>
        /// Gets or sets the caption of a slicer.
        /// </summary>
        /// <value>The slicer's caption.</value>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the slicer property.
        /// </summary>
        /// <value>The slicer property.</value>
        public Slicer SlicerProperty { get; set; }

        /// <summary>
        /// Gets or sets the current slicer name.
        /// </summary>
        /// <value>The slicer's name.</value>
        public string CurrentSlicer { get; set; }

        /// <summary>
        /// Accepts an IExcelBuildOutputVisitor for traversing a DataContainer tree.
        /// </summary>
        /// <param name="wrapperVisitor"></param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            wrapperVisitor.VisitSlicerWrapper(this);
        }

        /// <summary>
        /// Accepts DualVisitor
        /// </summary>
        /// <param name="dualVisitor"></param>
        /// <param name="targetWrapper"></param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup targetWrapper)
        {
            dualVisitor.VisitSlicer(this, targetWrapper);
        }

        /// <summary>
        /// The default constructor for this class.
        /// </summary>
        public SlicerWrapper()
        {
            // Default class constructor.
        }

        /// <summary>
        /// The constructor for this class that takes a component as a parameter.
        /// </summary>
        /// <param name="slicerObj">A component that represents a slicer.</param>
        public SlicerWrapper(Slicer slicerObj)
        {
            // A null slicer leaves Caption and SlicerProperty null, so the tag is produced without
            // a caption attribute.
            if (slicerObj != null)
            {
                Caption = slicerObj.Caption;
                SlicerProperty = slicerObj;
            }
        }

        /// <summary>
        /// Gets the placeholder tag content.
        /// </summary>
        /// <returns></returns>
        public override string GetPlaceholderTagContent()
        {
            // For example, the caption Region gives <slicer caption="Region"/>. The caption is
            // inserted without escaping, and an empty caption gives <slicer />.
            string tagContent = null;
            tagContent = "<slicer ";

            if (!string.IsNullOrEmpty(this.Caption))
            {
                tagContent = GetTagContent(tagContent, "caption=\"", this.Caption);
            }

            tagContent += "/>";
            return tagContent;
        }

        /// <summary>
        /// Gets the tag content with type and caption.
        /// </summary>
        /// <param name="tagContent">Content of the tag.</param>
        /// <param name="type">The type.</param>
        /// <param name="caption">The caption.</param>
        /// <returns></returns>
        private string GetTagContent(string tagContent, string type, string caption)
        {
            tagContent = tagContent + type + caption + "\"";
            return tagContent;
        }

        /// <summary>
        /// Gets the start tag display text.
        /// </summary>
        /// <returns></returns>
        public override string GetStartTagDisplayText()
        {
            return "slicer";
        }

        /// <summary>
        /// Gets the end tag content.
        /// </summary>
        /// <returns></returns>
        public override string GetEndTagContent()
        {
            return "</slicer>";
        }

        /// <summary>
        /// Gets the end tag display text.
        /// </summary>
        /// <returns></returns>
        public override string GetEndTagDisplayText()
        {
            return "slicer";
        }

        /// <summary>
        /// Gets the start structure tag properties.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <returns></returns>
        public override Framework.NativeApi.IStructureTagProperties GetStartStructureTagProperties(Framework.NativeApi.IPropertiesFactory factory)
        {
            // The localizable subsegments are computed from the same string passed to the factory,
            // so the offsets line up with the tag content.
            string strContent = GetPlaceholderTagContent();
            Framework.NativeApi.IStructureTagProperties structTag = factory.CreateStructureTagProperties(strContent);
            AddLocalizableContent(structTag, strContent, factory);

            if (!string.IsNullOrEmpty(this.Caption))
            {
                structTag.SetMetaData("caption", Caption);
            }

            structTag.DisplayText = GetStartTagDisplayText();
            return structTag;
        }

        /// <summary>
        /// Adds the localizable content.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="tagContent">Content of the tag.</param>
        /// <param name="factory">The factory.</param>
        private void AddLocalizableContent(Framework.NativeApi.IAbstractTagProperties tag, string tagContent, Framework.NativeApi.IPropertiesFactory factory)
        {
            if (tagContent.Contains("caption=\""))
            {
                string captionString = "caption=\"";
                SetSubsegments(tagContent, tag, captionString, factory);
            }
        }

        /// <summary>
        /// Sets the subsegments.
        /// </summary>
        /// <param name="tagContent">Content of the tag.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="constString">The constant string.</param>
        /// <param name="factory">The factory.</param>
        private void SetSubsegments(string tagContent, Framework.NativeApi.IAbstractTagProperties tag,
                                    string constString, Framework.NativeApi.IPropertiesFactory factory)
        {
            // The _x000a_ escape is turned into CRLF before offsets are computed, and the tag
            // content is rewritten to match, so the offsets refer to the replaced text.
            if (tagContent.Contains("_x000a_"))
            {
                tagContent = tagContent.Replace("_x000a_", "\r\n");
                tag.TagContent = tagContent;
            }

            // The offset starts just past the opening quote of caption=". For <slicer
            // caption="A,B"/> that is index 16.
            int startIndex = tagContent.IndexOf(constString, System.StringComparison.OrdinalIgnoreCase) + constString.Length;
            int length = 0;
            Framework.NativeApi.ISubSegmentProperties subSegment;

            // Each comma in the caption closes one subsegment, and the next one starts after the
            // comma. For "A,B" this gives A at 16 with length 1, and the loop resumes at 18.
            while (tagContent.IndexOf(",", startIndex, System.StringComparison.OrdinalIgnoreCase) > 0)
            {
                length = tagContent.IndexOf(",", startIndex, System.StringComparison.OrdinalIgnoreCase);
                subSegment = factory.CreateSubSegmentProperties(startIndex, length - startIndex);
                tag.AddSubSegment(subSegment);

                startIndex = subSegment.StartOffset + subSegment.Length + 1;
            }

            // The final piece runs up to the last quote in the tag, which is the closing quote of
            // the caption, and only this piece gets the caption context.
            length = tagContent.LastIndexOf("\"", System.StringComparison.OrdinalIgnoreCase);
            subSegment = factory.CreateSubSegmentProperties(startIndex, length - startIndex);
            subSegment.Contexts = factory.CreateContextProperties();

            Framework.NativeApi.IContextInfo contextInfo = factory.CreateContextInfo("garletor:caption");
            contextInfo.Description = "A slicer caption";

            subSegment.Contexts.Contexts.Add(contextInfo);
            tag.AddSubSegment(subSegment);
        }
    }
}
