namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper
{
    using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
    using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

    /// <summary>
    /// Top Parent class that is inherited by the super Logical Wrapper
    /// </summary>
    public class AltTextPropertyWrapper : CharWrapper
    {
        /// <summary>
        /// It holds the alt text property.
        /// </summary>
        private string _content;

        /// <summary>
        /// Gets or sets the alt text property.
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// Accept function for the CreateWriter output
        /// </summary>
        /// <param name="wrapperVisitor">
        /// This is the IExcelBuildOutputVisitor interface obj
        /// </param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            // A null visitor is ignored, so nothing is written for this wrapper in that case.
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitAltTextProperties(this);
            }
        }

        /// <summary>
        /// Dual visitor to visit the wrapper for the preview and translate output
        /// </summary>
        /// <param name="dualVisitor">
        /// Dual visitor holds which the primary and the secondary visitor needs to visit the current wrapper
        /// primary visitor is for translate output visitor and the secondary visitor is for preview generator
        /// </param>
        /// <param name="trgWrapper">
        /// This holds the current/son object which needs to be visited
        /// </param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgWrapper)
        {
        }

        /// <summary>
        /// GetStartTagContent method this will return the text start tag name
        /// </summary>
        /// <returns>
        /// It returns the Tag Name
        /// </returns>
        public override string GetStartTagContent()
        {
            // The content tags carry angle brackets for the written output. The display-text
            // methods return the bare name, which is shared by the start and end tags.
            string startPropertyTag = "<alternativetext>";
            return startPropertyTag;
        }

        /// <summary>
        /// GetStartTagDisplayText method returns the display text of start tag
        /// </summary>
        /// <returns>
        /// This returns the Display Text of start tag 
        /// </returns>
        public override string GetStartTagDisplayText()
        {
            string startPropertyDisplayText = "alternativetext";
            return startPropertyDisplayText;
        }

        /// <summary>
        /// Method to get the end tag content
        /// </summary>
        /// <returns>
        /// This returns the End Tag Name
        /// </returns>
        public override string GetEndTagContent()
        {
            // Must stay paired with the start tag name, or the written element will not close
            // correctly.
            string endPropertyTag = "</alternativetext>";
            return endPropertyTag;
        }

        /// <summary>
        /// Method to get the display text of end tag
        /// </summary>
        /// <returns>
        /// This method returns the End Tag Display Text
        /// </returns>
        public override string GetEndTagDisplayText()
        {
            // Identical to the start display text, so preview shows the same label at both ends.
            string endPropertyDisplayText = "alternativetext";
            return endPropertyDisplayText;
        }
    }
}
