namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;

    /// <summary>
    /// This class is used to host sharedstring item element like rich text and container stream
    /// </summary>
    public class SharedStringObject : Component
    {
        /// <summary>
        /// ContainerStream Object which is going to host the text body properties together with the shape text
        /// </summary>
        private ContainerStream _contentStreamCollection;

        /// <summary>
        /// Gets or sets text collection of the shape object for text.
        /// </summary>
        public ContainerStream ContentStreamCollection
        {
            get { return _contentStreamCollection; }
            set { _contentStreamCollection = value; }
        }

        /// <summary>
        /// Sets the instance of list container
        /// </summary>
        /// <param name="listName">List name</param>
        /// <param name="listValue">List value(arraylist)</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
        }

        /// <summary>
        /// Sets context object
        /// </summary>
        /// <param name="contextName">Name of the Context</param>
        /// <param name="value">Value of the Context</param>
        public override void SetContext(string contextName, Resource value)
        {
            // A new container stream replaces any earlier one, so only the last "ContainerStream"
            // context is kept.
            if (contextName.Equals("ContainerStream"))
            {
                ContentStreamCollection = new ContainerStream();
                value = ContentStreamCollection;
            }
           
            // Unmatched names keep the value passed in.
            _contextObj = value;
        }

        /// <summary>
        /// Method to get xml string of the shared string object
        /// </summary>
        /// <returns>XML string</returns>
        public override object GetXmlString()
        {
            StringBuilder sbXmlString = new StringBuilder();
            // The content is wrapped in an "si" element, so even with no content stream the result
            // is "<si></si>".
            sbXmlString.Append("<").Append("si").Append(">");
           
            if (ContentStreamCollection != null)
            {
                sbXmlString.Append(ContentStreamCollection.GetXmlString("SharedStringObject"));
            }
           
            sbXmlString.Append("</").Append("si").Append(">");
            return sbXmlString;
        }
    }
}
