using Garletor.FileTypeSupport.Framework.NativeApi;

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    //This class does a pre Parsing of the File and returns the details
    class XmlVerifierPreParser
    {
       

        #region Private Fields

        private XmlSchemaSet _XmlSchemaSet;
        private bool _HasDTD;
        private bool _HasSchemas;
        private bool _HasEmbeddedSchema;
        private bool _IsFragment;
        private bool _HasParsed;


        #endregion

        #region Properties

        public XmlSchemaSet SchemaSet
        {
            get { return _XmlSchemaSet; }
        }

        public bool HasDTD
        {
            get { return _HasDTD; }
        }

        public bool HasSchemas
        {
            get { return _HasSchemas; }
        }

        public bool HasEmbeddedSchema
        {
            get { return _HasEmbeddedSchema; }
        }

        public bool IsFragment
        {
            get { return _IsFragment; }
        }

        public bool HasParsed
        {
            get { return _HasParsed; }
        }

        #endregion

        #region Analyze

        public bool Analyze(string fileName, string originalFilePath)
        {
            
            _IsFragment = IsXmlFragment(fileName);
            _XmlSchemaSet = new XmlSchemaSet();
            GetSchemasFromProcessedFile(fileName, originalFilePath);

            if (_XmlSchemaSet.Count > 0)
                _HasSchemas = true;

            return _HasParsed;
        }


        #endregion

        #region Is Fragment

        private bool IsXmlFragment(string fileName)
        {
            bool IsFullXml = false;
            
			bool NoException = false;
            Stream t = new FileStream(fileName, FileMode.Open, FileAccess.Read);

			XmlDocument _doc = new XmlDocument();

			// Add the following to handle "Document(UTF8Contracts.xml) is accessing insecure Internet location" error
			// when there are external references in the xml file.
			CustomXmlNamespaceManager nsM = new CustomXmlNamespaceManager(_doc.NameTable);
			XmlParserContext context = new XmlParserContext(null, nsM, null, XmlSpace.Default);
            XmlTextReader xmlReaderTemp = new XmlTextReader(t, XmlNodeType.Document, context);
            xmlReaderTemp.XmlResolver = new CustomXmlUrlResolver();
            try
            {
                //We try to read it as a full xml file
                while (xmlReaderTemp.Read())
                {
                    //Nothing to do here
                }
                IsFullXml = true;
				NoException = true;
            }
            catch
            {
   				//Ignore any exceptions. The actual verification will fail later and report any errors.
            }

            xmlReaderTemp.Close();
            t.Close();

			//If the reader does not throw exception while reading this as a fulll xml file, 
			//it is not an xml fragment
            if (IsFullXml)
            {
				_HasParsed = NoException;
                return false;
            }
            else
            {
                //We try to read it as a fragment
                t = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				xmlReaderTemp = new XmlTextReader(t, XmlNodeType.Element, context);
                xmlReaderTemp.XmlResolver = new CustomXmlUrlResolver();
                try
                {
                    while (xmlReaderTemp.Read())
                    {
                        //Nothing to do here
                    }
                    IsFullXml = false;
					NoException = true;
                }
                catch
                {
					//Ignore any exceptions. The actual verification will fail later and report any errors.
                }

                xmlReaderTemp.Close();
                t.Close();
				if (NoException)
				{
					//If no exception has occurred while parsing it as an xml fragment, assume it is a fragment.
					_HasParsed = NoException;
					return true;
				}
            }

			return false;
        }

        #endregion

        #region Get Schema

        private void GetSchemasFromProcessedFile(string fileName, string originalFilePath)
        {
            List<string> validations = new List<string>();

            Stream st = new FileStream(fileName, FileMode.Open, FileAccess.Read);

			XmlDocument _doc = new XmlDocument();
			CustomXmlNamespaceManager nsM = new CustomXmlNamespaceManager(_doc.NameTable);
			XmlParserContext context = new XmlParserContext(null, nsM, null, XmlSpace.Default);
			XmlTextReader xmlReaderTemp = new XmlTextReader(st, XmlNodeType.Document, context);
            
            xmlReaderTemp.DtdProcessing = DtdProcessing.Parse;
            xmlReaderTemp.XmlResolver = new CustomXmlUrlResolver();
            try
            {
                while (xmlReaderTemp.Read())
                {
                    // To check the whether the current node type is element.
                    if (xmlReaderTemp != null && xmlReaderTemp.NodeType == XmlNodeType.Element)
                    {

                        if (xmlReaderTemp.HasAttributes)
                        {
                            if (xmlReaderTemp["xsi:noNamespaceSchemaLocation"] != null)
                            {
                                validations = GetListofSchemas(xmlReaderTemp["xsi:noNamespaceSchemaLocation"]);
                                break;
                            }
                            else if (xmlReaderTemp["xsi:schemaLocation"] != null)
                            {
                                validations = GetListofSchemas(xmlReaderTemp["xsi:schemaLocation"]);
                                break;
                            }
                        }
                    }
                    else if (xmlReaderTemp != null && xmlReaderTemp.NodeType == XmlNodeType.DocumentType)
                    {
                        _HasDTD = true;
                    }
                }
            }
            catch
            {
				//Ignore any exceptions. The actual verification will fail later and report any errors.
            }
            xmlReaderTemp.Close();
            st.Close();

            Stream s = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			XmlDocument schemaScanDocument = new XmlDocument();
			CustomXmlNamespaceManager schemaScanNamespaces = new CustomXmlNamespaceManager(schemaScanDocument.NameTable);
			XmlParserContext schemaScanContext = new XmlParserContext(null, schemaScanNamespaces, null, XmlSpace.Default);

            XmlTextReader schemaScanReader = new XmlTextReader(s, XmlNodeType.Document, schemaScanContext);

            schemaScanReader.DtdProcessing = DtdProcessing.Parse;
            schemaScanReader.XmlResolver = new CustomXmlUrlResolver();
            try
            {
                // Parse the XML file.
                while (schemaScanReader.Read())
                {
                    if (schemaScanReader.NodeType == XmlNodeType.Element)
                    {

                        if (schemaScanReader.LocalName == "schema")
                        {
                            _HasEmbeddedSchema = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
				//Ignore any exceptions. The actual verification will fail later and report any errors.
            }


            schemaScanReader.Close();
            s.Close();


            if (validations.Count > 0)
            {

                foreach (string sch in validations)
                {
                    try
                    {
                        if (sch.StartsWith("http:") || sch.StartsWith("https:"))
                        {
                            _XmlSchemaSet.Add(null, sch);

                        }
                        else if (File.Exists(sch))
                        {
                            _XmlSchemaSet.Add(null, sch);
                        }
                        else
                        {
                            string path = "";
                            //Some Relative path is given
                            try
                            {
                                path = Path.GetFullPath(Path.Combine(new FileInfo(originalFilePath).Directory.FullName, sch));
                            }
                            catch
                            {
                                //Do nothing
                            }
                            if (File.Exists(path))
                            {
                                _XmlSchemaSet.Add(null, path);
                            }
                        }
                    }
                    catch
                    {
                        //Ignore any exceptions. The actual verification will fail later and report any errors.
                    }
                }
            }

        }


        private List<string> GetListofSchemas(string schemastring)
        {
            var res = new List<string>();
            var split = schemastring.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < split.GetLength(0); i++)
            {
                if (split[i].EndsWith(".xsd"))
                    res.Add(split[i]);
            }
            return res;
        }


        #endregion

    }
}
