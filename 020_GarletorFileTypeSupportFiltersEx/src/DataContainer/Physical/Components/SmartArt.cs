namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;
    using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

    /// <summary>
    /// This class is used to hold the SmartArt shapes
    /// </summary>
    public class SmartArt : BaseShape
    {
        /// <summary>
        /// Data for SmartArt
        /// </summary>
        private string _rdm;

        /// <summary>
        /// Holds SmartArt data
        /// </summary>
        private ArrayList _smartArtData;

        /// <summary>
        /// Gets or sets Rdm
        /// </summary>
        public string Rdm
        {
            get { return _rdm; }
            set { _rdm = value; }
        }

        /// <summary>
        /// Gets or sets SmartArt Data
        /// </summary>
        public ArrayList SmartArtData
        {
            get { return _smartArtData; }
            set { _smartArtData = value; }
        }
        
        /// <summary>
        /// Method to get Xml String of Hyperlink
        /// </summary>
        /// <returns>XML String</returns>
        public override object GetHyperLinkXmlString()
        {
            // Returns an empty builder when there is no hyperlink.
            StringBuilder sbHyperlink = new StringBuilder();
            if (Hyperlink != null)
            {
                sbHyperlink.Append(Hyperlink.GetHyperLinkXmlString());
            }

            return sbHyperlink;
        }

        /// <summary>
        /// This method is used for Alttext
        /// </summary>
        /// <returns>XML String</returns>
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
        /// Accepting visitor
        /// </summary>
        /// <param name="plVisitor">The object will accept plVisitor and call VisitSmartArt()</param>
        /// <param name="objResource">Resource wrapper object</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            // A null visitor is ignored and the SmartArt is not converted.
            if (plVisitor != null)
            {
                plVisitor.VisitSmartArt(this, objResource);
            }
        }
    }
}
