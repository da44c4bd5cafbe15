/*
 * Reads a presentation package into a PresentationCollection by first parsing [Content_Types].xml
 * and then looking up other parts by their content type. ReadDocument fixes the order: the factory
 * creates Document, the content-types part is read into it, and the resulting "ContentTypes" table
 * becomes _ResourceCollection. Table styles, core and app properties, and ActiveX controls are
 * then found through that table. Core and app properties are read only when the settings ask for
 * file info. Every part is read through _DocumentController.ReadResource into the shared Document.
 */
using System;
using System.Collections;
using System.Xml;


using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// Reads the parts of the presentation package listed in [Content_Types].xml
    /// </summary>
    class DocumentParser : AbstractDocumentParser
    {
        /// <summary>
        /// ReadDocument passes this name to GetTableCollectionByName, so it must match the name of
        /// the table that the content-types read creates.
        /// </summary>
        public override string GetResourceCollectionName()
        {
            return "ContentTypes";
        }

        protected override void ReadDocument()
        {
            // Document is created before anything is read because each later ReadResource call
            // receives it as the target collection.
            Document = (PresentationCollection)_Factory.CreatePhysicalInstance("DocumentCollection");

            // Parse and store the [Content_Types].xml
            this.ReadContentType();

            // Get the content type TableCollection
            _ResourceCollection = Document.GetTableCollectionByName(this.GetResourceCollectionName());

            // Read all the table styles
            this.ReadTableStyles();

            // Table styles and ActiveX controls are read whatever the settings say; only these two
            // reads depend on ProcessFileInfo.
            if (_Settings.OptionalContent.ProcessFileInfo)
            {
                this.ReadCoreProperties();
                this.ReadAppProperties();
            }
            this.ReadActiveXControls();
        }

        /// <summary>
        /// content type collection will contain all the xml file inside the package
        /// </summary>
        private void ReadContentType()
        {
            // This path is built directly from the archive root, because ReadDocument fills
            // _ResourceCollection only after this call returns.
            this._DocumentController.ReadResource("contenttype", this._ExtracedtArchivePath + "//[Content_Types].xml", this.Document, this._Settings);

            // Progress is reported once the content types have been read.
            this.FireOnProgress(17);
        }


        protected void WriteDocument()
        {
        }


        /// <summary>
        ///  Read the Core Properties (not required for translation)
        /// </summary>
        private void ReadCoreProperties()
        {
            // Each reader here works the same way: it returns quietly when the content type is
            // absent, and otherwise reads only the first part listed for that type. A type listed
            // with an empty item list would fail at the [0] index.
            string coreProperty = @"application/vnd.openxmlformats-package.core-properties+xml";
            if (!this._ResourceCollection.ContainsKey(coreProperty))
                return;

            ArrayList resourceFilesCollection = ((Datacontainers.AbstractItemList)this._ResourceCollection[coreProperty]).Items;
            // The relative path is set before ReadResource, so it names the part being read at the
            // time of the call.
            this.Document.CurrentProcessingFileRelativePath = resourceFilesCollection[0].ToString();
            this._DocumentController.ReadResource(coreProperty, this._ExtracedtArchivePath + resourceFilesCollection[0], this.Document, this._Settings);
        }

        /// <summary>
        ///  Read the App Properties (not required for translation)
        /// </summary>
        private void ReadAppProperties()
        {
            string corePropertyApp = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
            if (!this._ResourceCollection.ContainsKey(corePropertyApp))
                return;

            ArrayList resourceFilesCollection = ((Datacontainers.AbstractItemList)this._ResourceCollection[corePropertyApp]).Items;
            this.Document.CurrentProcessingFileRelativePath = resourceFilesCollection[0].ToString();
            this._DocumentController.ReadResource(corePropertyApp, this._ExtracedtArchivePath + resourceFilesCollection[0], this.Document, this._Settings);
        }

        /// <summary>
        /// Read the table styles
        /// </summary>
        private void ReadTableStyles()
        {
            string extension = "application/vnd.openxmlformats-officedocument.presentationml.tableStyles+xml";
            if (!this._ResourceCollection.ContainsKey(extension))
                return;

            ArrayList resourceFilesCollection = ((Datacontainers.AbstractItemList)this._ResourceCollection[extension]).Items;
            this.Document.CurrentProcessingFileRelativePath = resourceFilesCollection[0].ToString();
            this._DocumentController.ReadResource(extension, this._ExtracedtArchivePath + resourceFilesCollection[0], this.Document, this._Settings);
        }

        /// <summary>
        /// Read ActiveX Controls
        /// </summary>
        private void ReadActiveXControls()
        {
            string extension = "application/vnd.ms-office.activeX+xml";
            if (!this._ResourceCollection.ContainsKey(extension))
                return;

            ArrayList resourceFilesCollection = ((Datacontainers.AbstractItemList)this._ResourceCollection[extension]).Items;

            // Unlike the single-part readers, this reads every part listed under the ActiveX type,
            // in list order, one ReadResource call each.
            foreach (string resFile in resourceFilesCollection)
            {
                this.Document.CurrentProcessingFileRelativePath = resFile;
                this._DocumentController.ReadResource(extension, this._ExtracedtArchivePath + resFile, this.Document, this._Settings);
            }
        }

        //Check if its cover page custom xml
        private bool IsItCoverPageCustomXML(string xmlFilePath)
        {
            using (XmlTextReader reader = new XmlTextReader(xmlFilePath))
            {
                // A null resolver stops the reader from fetching external resources such as DTDs
                // while it scans the file.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        // ReadToDescendant matches qualified names, so these elements are found
                        // only when the file uses the ds prefix literally. When a match fails, the
                        // outer loop simply keeps reading.
                        if (reader.ReadToDescendant("ds:schemaRefs"))
                        {
                            if (reader.ReadToDescendant("ds:schemaRef"))
                            {
                                // Only the first ds:schemaRef under the first matching schemaRefs
                                // is checked, and its ds:uri must equal the cover-page namespace
                                // exactly.
                                string value = reader.GetAttribute("ds:uri");
                                if (value.Equals("http://schemas.microsoft.com/office/2006/coverPageProps"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the whole file has been read without finding that schemaRef.
            return false;
        }
    }
}
