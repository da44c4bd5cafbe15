using System.Xml.Xsl;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream
{
    /// <summary>
    /// Base content stream for CharRun and Insert.
    /// </summary>
    public abstract class BaseCharRun : BaseContentStream
    {
        /// <summary>
        /// Character property
        /// </summary>
        private CharProperty _charProperty;
        /// <summary>
        /// Paragraph property.
        /// </summary>
        private ParagraphProperty _paraProperty;

        /// <summary>
        /// Character property.
        /// </summary>
        public CharProperty CharProperty
        {
            // Null until the parser meets a "CharProperty" context; CharRun.GetXmlString relies on
            // this to return an empty string.
            get { return _charProperty; }
            set { _charProperty = value; }
        }

        /// <summary>
        /// Paragraph property.
        /// </summary>
        public ParagraphProperty ParaProperty
        {
            // Set only when a "ParagraphProperty" context is seen, so runs without paragraph
            // formatting leave this null.
            get
            {
                return _paraProperty;
            }
            set
            {
                _paraProperty = value;
            }
        }
    }
}
