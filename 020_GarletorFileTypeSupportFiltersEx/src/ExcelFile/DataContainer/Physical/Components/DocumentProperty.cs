namespace Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Physical.Components
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;


    /// <summary>
    /// Shared component defining a document properties element.
    /// </summary>
    public class DocumentProperty : Factory.Resource
    {
        /// <summary>
        /// Stays null until the "DocPropertyCollection" list is first requested through
        /// SetContextList.
        /// </summary>
        private ArrayList _documentProperties = null;

        #region Public Properties
        /// <summary>
        /// Get and set the title of the document properties element.
        /// </summary>
        /// <value>
        /// Title of the document.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Get and set the subject of the document.
        /// </summary>
        /// <value>
        /// Subject of the document.
        /// </value>
        public string Subject { get; set; }

        /// <summary>
        /// Get and set the creator of the document.
        /// </summary>
        /// <value>
        /// Creator of the document.
        /// </value>
        public string Creator { get; set; }

        /// <summary>
        /// Get and set the keywords of the document.
        /// </summary>
        /// <value>
        /// Keywords of the document.
        /// </value>
        public string Keywords { get; set; }

        /// <summary>
        /// Get and set the description of the document.
        /// </summary>
        /// <value>
        /// Description of the document.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Get and set the last modified info of the document properties element.
        /// </summary>
        /// <value>
        /// Last modified info of the document.
        /// </value>
        public string LastModified { get; set; }

        /// <summary>
        /// Get and set the category of the document.
        /// </summary>
        /// <value>
        /// Category of the document.
        /// </value>
        public string Category { get; set; }

        /// <summary>
        /// Get and set the contet status of the document.
        /// </summary>
        /// <value>
        /// Content status of the document.
        /// </value>
        public string ContentStatus { get; set; }

        /// <summary>
        /// Get and set the manager of the document.
        /// </summary>
        /// <value>
        /// Manager of the document.
        /// </value>
        public string Manager { get; set; }

        /// <summary>
        /// Get and set the company of the document.
        /// </summary>
        /// <value>
        /// Company of the document.
        /// </value>
        public string Company { get; set; }

        /// <summary>
        /// Get and set the hyperlink base of the document.
        /// </summary>
        /// <value>
        /// Hyperlink base of the document.
        /// </value>
        public string HyperlinkBase { get; set; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Set the value of a context using its variable name.
        /// </summary>
        /// <param name="contextName">Variable name to be used to get the value of the context.</param>
        /// <param name="value">New value of the variable.</param>
        public override void SetContext(string contextName, Factory.Resource value)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Set the list of context variable using its variable name
        /// </summary>
        /// <param name="listName">Variable name to be used to get a list of context.</param>
        /// <param name="listValue">A list of values to be assigned for the context variable</param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // The name comparison is ordinal and case-sensitive, and a null list name throws here.
            if (listName.Equals("DocPropertyCollection"))
            {
                // The collection is created lazily on first request and then reused; later calls
                // never reset it, so anything already added to it survives.
                if (_documentProperties == null)
                {
                    _documentProperties = new ArrayList();
                }
                // For the "DocPropertyCollection" name the caller's list is discarded and replaced
                // by this instance's own collection, so repeated calls keep sharing one list
                // instead of adopting whatever was passed in.
                listValue = _documentProperties;
            }
            // For any other list name the given list, including null, becomes the context list as
            // passed.
            _contextList = listValue;
        }

        /// <summary>
        /// Set the table of document properties.
        /// </summary>
        /// <param name="tblName">Table name or variable name.</param>
        /// <param name="tblValue">The actual table containing document properties info.</param>
        public override void SetContextTable(string tblName, OrderedDictionary tblValue)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Mark the docpropertyelement that it has content.
        /// </summary>
        /// <param name="value">Boolean value to be used as parameter for the method call.</param>
        public override void HasContent(bool value)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Provide a way for the physical to logical conversion visitor to process document property element.
        /// </summary>
        /// <param name="plVisitor">Physical to logical conversion visitor.</param>
        /// <param name="objResource">Resource wrapper of the shared object.</param>
        public override void Accept(PhysicalToLogical.IPhysicalToLogicalConversionVisitor plVisitor, Factory.ResourceWrapper objResource)
        {
            // A null visitor is ignored silently, so this element then contributes no content to
            // the conversion.
            if (plVisitor != null)
            {
                // Passes this instance itself, so the visitor reads the current property values at
                // visit time.
                plVisitor.VisitDocProperty(this, objResource);
            }
        }

        /// <summary>
        /// Provide a way for the preview visitor to visit the document properties element.
        /// </summary>
        public override void Accept()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Provides the attribute value of the given attribute of document properties element.
        /// </summary>
        /// <param name="attribName">Attribute name whose value is to be obtained.</param>
        /// <returns>Actual value of the attribute for the document properties element or empty string if attribute name is invalid</returns>
        public override string GetAttributeValue(string attribName)
        {
            // Starts empty so that an unrecognised attribute name still produces an empty result
            // rather than null.
            string retValue = string.Empty;
            // Names are matched exactly and case-sensitively; a null name throws. LastModified has
            // no branch, so asking for it yields the same result as an unknown name.
            if (attribName.Equals("Title"))
            {
                retValue = Title;
            }
            else if (attribName.Equals("Subject"))
            {
                retValue = Subject;
            }
            else if (attribName.Equals("Creator"))
            {
                retValue = Creator;
            }
            else if (attribName.Equals("Keywords"))
            {
                retValue = Keywords;
            }
            else if (attribName.Equals("Description"))
            {
                retValue = Description;
            }
            else if (attribName.Equals("Category"))
            {
                retValue = Category;
            }
            else if (attribName.Equals("ContentStatus"))
            {
                retValue = ContentStatus;
            }
            else if (attribName.Equals("Manager"))
            {
                retValue = Manager;
            }
            else if (attribName.Equals("Company"))
            {
                retValue = Company;
            }
            else if (attribName.Equals("HyperlinkBase"))
            {
                retValue = HyperlinkBase;
            }

            // Every lookup, including an unknown name, passes through this conversion, so callers
            // always get the entity-converted form of the text rather than the raw stored property
            // value.
            return Common.Utility.ConvertHTMLEntityToXMLEntityWithSingleQuote(retValue);
        }
        #endregion Public Methods
    }
}
