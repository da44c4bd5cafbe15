namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold the picture
    /// </summary>
    public class Picture : BaseShape
    {
        /// <summary>
        /// Accepting visitor
        /// </summary>
        /// <param name="plVisitor">The object will accept plVisitor and call VisitPicture()</param>
        /// <param name="objResource">Resource wrapper object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            // A null visitor is ignored and the picture is not converted.
            if (plVisitor != null)
            {
                plVisitor.VisitPicture(this, objResource);
            }
        }

        /// <summary>
        /// Method to retrieve XmlString of altText
        /// </summary>
        /// <returns>XmlString of altText</returns>
        public override object GetAlternativeTextXmlString()
        {
            // Returns an empty string, never null, when there is no alt text or it has no content.
            if (AltText != null && AltText.Content != null)
            {
                return AltText.Content;
            }

            return string.Empty;
        }

        /// <summary>
        /// Method to retrieve XmlString of hyperlink
        /// </summary>
        /// <returns>XmlString of hyperlink</returns>
        public override object GetHyperLinkXmlString()
        {
            // A StringBuilder is returned rather than a string, so callers get an object whose
            // text is empty when there is no hyperlink.
            StringBuilder sbHyperlink = new StringBuilder();
            if (Hyperlink != null)
            {
                sbHyperlink.Append(Hyperlink.GetHyperLinkXmlString());
            }

            return sbHyperlink;
        }
    }
}
