using System;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.PhysicalContent;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using System.Collections;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    /// <summary>
    /// This class contains the Comment Value.
    /// </summary>
    public class CommentCollection : Component
    {
        #region Private Variables
        /// <summary>
        /// Gets or sets the Cell Id.
        /// </summary>
        /// <value>The Cell ID.</value>
        private string _cellId;

        /// <summary>
        /// The author id.
        /// </summary>
        private string _author;

        /// <summary>
        /// Content Stream of the comment
        /// </summary>
        private ContainerStream _contentStream;
		#endregion

		#region Public Properties
        /// <summary>
        /// Gets or sets the Cell Id.
        /// </summary>
        /// <value>The Cell ID.</value>
        public string CellId
        {
            get
            {
                return _cellId;
            }
            set
            {
                _cellId = value;
            }
        }

        /// <summary>
        /// Gets or sets the author id.
        /// </summary>
        /// <value>The author id.</value>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                _author = value;
            }
        }


		/// <summary>
        /// Gets or sets the Comment Content Stream
        /// </summary>
        /// <value>The Content Stream.</value>
        public ContainerStream ContentStream
        {
            get
            {
                return _contentStream;
            }
            set
            {
                _contentStream = value;
            }
        }
        #endregion

		#region Public Methods

		/// <summary>
		/// Sets the context list; nothing is done for comments.
		/// </summary>
		/// <param name="listName">The name of the list.</param>
		/// <param name="listValue">The collection of cell impls</param>
		/// <returns>None</returns>
		public override void SetContextList(string listName, ArrayList listValue)
		{
		}

        /// <summary>
        /// SetContext Method. This method Sets the context type based on the type value
		/// Sets the charproperty, charformatting & Content steam.
        /// </summary>
        /// <param name="contextName">Name of the context</param>
        /// <param name="value">context value</param>
        /// <returns>None</returns>
        public override void SetContext(string contextName, Resource value)
        {
            // CharProperty and CharFormatting contexts each get a fresh object per call, whereas
            // the content stream is created once and shared, so all text runs of one comment land
            // in the same stream.
            if (contextName.Equals("CharProperty"))
            {
                value = new CharProperty();
            }
            else if (contextName.Equals("CharFormatting"))
            {
                value = new CharFormatting();
            }
			else if (contextName.Equals("ContainerStream"))
			{
				if(_contentStream == null)
				{
					_contentStream = new ContainerStream();
				}
                
                value = _contentStream;
			}
            _contextObj = value;
        }

		#endregion

		/// <summary>
        /// To convert the object to XML String
        /// </summary>
        /// <returns>XML string.</returns>
        public override object GetXmlString()
        {

            StringBuilder xmlString = new StringBuilder();
            // The element is built by hand with no escaping, so CellId, Author and the stream
            // output must already be XML-safe.
            xmlString.Append("<").Append("comment").Append(" ");
            // A null cell id omits the ref attribute entirely and leaves an empty element with no
            // cell reference.
            if(_cellId != null)
            {
                xmlString.Append("ref").Append("=").Append("\"").Append(_cellId).Append("\"");
            }

			// Author holds the author index written to authorId; when it is missing, index 0 is
			// written so the comment always carries an authorId attribute.
			if(_author != null)
			{
				xmlString.Append(" ").Append("authorId").Append("=").Append("\"").Append(_author).Append("\"");
			}
			else
			{
				xmlString.Append(" ").Append("authorId").Append("=").Append("\"").Append("0").Append("\"");
			}


            // The space before ">" gives "<comment  ref=...>" a spare blank inside the tag, which
            // XML allows.
            xmlString.Append(" ").Append(">");
			xmlString.Append("<").Append("text").Append(">");
			// The text element is always written, and is left empty when there is no content
			// stream.
			if (this.ContentStream != null)
			{
				xmlString.Append(this.ContentStream.GetXmlString("CommentCollection"));
			}
			xmlString.Append("</").Append("text").Append(">");
            xmlString.Append("</").Append("comment").Append(">");

            // The StringBuilder itself is returned, not a string; callers have to convert or
            // append it.
            return xmlString;
        }
    }
}
