namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Text;
    using Garletor.FileTypeSupport.Filters.Excel.Common;
    using Garletor.FileTypeSupport.Filters.Excel.Factory;

    /// <summary>
    /// This class is used to hold the SmartArt data object
    /// </summary>
    public class SmartArtData : Component
    {
        /// <summary>
        /// Maintains instance member reference of modelId
        /// </summary>
        private string _modelId;

        /// <summary>
        /// Maintains instance member reference for ContainerStream
        /// </summary>
        private ArrayList _containerStream;

        /// <summary>
        /// Gets or sets containerstream object which is in text in edit mode.
        /// </summary>
        public ArrayList ContainerStream
        {
            get { return _containerStream; }
            set { _containerStream = value; }
        }

        /// <summary>
        /// Gets or sets modelId object
        /// </summary>
        public string ModelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }

        /// <summary>
        /// Sets context object
        /// </summary>
        /// <param name="contextName">Name of the Context</param>
        /// <param name="value">Value of the Context</param>
        public override void SetContext(string contextName, Resource value)
        {
            if (contextName.Equals("ContainerStream"))
            {
                // A new container stream is created for each call and is only handed back as the
                // context; this class does not store it.
                value = new ContentStream.ContainerStream();
            }
           
            _contextObj = value;
        }

        /// <summary>
        /// Sets list connected with the current instance, combining the list 
        /// name passed and the list value
        /// </summary>
        /// <param name="listName">List name</param>
        /// <param name="listValue">List value</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            if (listName.Equals("CONTAINERSTREAM_OBJECT_COLLECTION"))
            {
                // The list is created once and reused, so streams from later calls are appended.
                if (ContainerStream == null)
                {
                    ContainerStream = new ArrayList();
                }

                listValue = ContainerStream;
            }
            
            _contextList = listValue;
        }

        /// <summary>
        /// Method to get Xml string of the smart art data
        /// </summary>
        /// <returns>XML string</returns>
        public override object GetXmlString()
        {
            StringBuilder sbXmlString = new StringBuilder();
            
            // Iterate the container stream collection
            if (_containerStream != null)
            {
                // Every item must be a ContainerStream or the cast throws. Items are rendered in
                // "SHAPE" mode and joined with no separator.
                foreach (ContentStream.ContainerStream containerObj in _containerStream)
                {
                    // Get the xml string for each paragraph and append it with the string buider
                    sbXmlString.Append(containerObj.GetXmlString("SHAPE"));
                }
            }

            return sbXmlString;
        }
    }
}
