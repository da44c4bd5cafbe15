using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.ResourceManager;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// this class parse the xml and provide xpath navigator to do xpath query
    /// performance : it use XPath navigator as it provides random access to XML Document
    /// </summary>
    internal class XMLParser
    {
        #region Private Members

        private XmlDocument m_Document;
        private XPathNavigator m_Navigator;
        private XmlNamespaceManager m_NsManager;
        private Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.ResourceManager.Resource rcManager;
        
        #endregion Private Members

        #region Public Properties
        public XPathNavigator Navigator
        {
            get
            {
                return this.m_Navigator;
            }
        }
        public XmlNamespaceManager NsManager
        {
            get
            {
                return this.m_NsManager;
            }
        }

        #endregion
        #region Private Methods

        private void LoadNamespaceManager()

        {

            // We need to clone the navigator so
            // we don't interfere with the 
            // calling method's use of it 
            XPathNavigator tempNav = this.m_Navigator.Clone();
            // Add the namespaces from the document to 
            // the namespace manager 
            this.m_NsManager = new XmlNamespaceManager(this.m_Document.NameTable);
            tempNav.MoveToFirstChild();
            Dictionary<string, string> nsList = (Dictionary<string, string>)tempNav.GetNamespacesInScope(XmlNamespaceScope.All);
            foreach (KeyValuePair<string, string> pair in nsList)
            {
                if (string.IsNullOrEmpty(pair.Key))
                {
                    this.m_NsManager.AddNamespace("ns", pair.Value);
                }
                else
                {
                    this.m_NsManager.AddNamespace(pair.Key, pair.Value);
                }
            }
        }
        #endregion

        #region Public Methods
        public void Parse(string strFile, bool isResource)
        {
            try
            {
                this.m_Document = new XmlDocument();
                if (isResource)
                {

                    rcManager = new Resource(LoadMethod.FromCallingCode);
                    this.m_Document = rcManager.LoadXML(strFile);
                }
                else
                {
                    this.m_Document.XmlResolver = null;
                    this.m_Document.Load(strFile);
                }
                this.m_Navigator = this.m_Document.CreateNavigator();
                LoadNamespaceManager();
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }
        #endregion
    }
}
