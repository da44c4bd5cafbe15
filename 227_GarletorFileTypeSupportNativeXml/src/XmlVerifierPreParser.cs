/*
 * Inspects a processed XML file before verification. It decides whether the file parses as a whole
 * document or only as a fragment, and records whether it contains a DOCTYPE or an inline schema
 * element. It also loads the .xsd files named in xsi schema location attributes into a schema set.
 * Analyze must be called first: it runs IsXmlFragment and then GetSchemasFromProcessedFile, and
 * each reopens the file from disk with its own reader, so the properties mean nothing before that
 * call. Parse errors are swallowed throughout and show up only through HasParsed and the return
 * value.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.IO;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

    internal class XmlVerifierPreParser
    {
        /// <summary>
        /// Recreated on every Analyze call, so schemas from an earlier file do not carry over.
        /// </summary>
        private XmlSchemaSet _XmlSchemaSet;
        private bool _HasDTD;
        private bool _HasSchemas;
        private bool _HasEmbeddedSchema;
        private bool _IsFragment;
        /// <summary>
        /// True once either the whole-document pass or the fragment pass reads to the end without
        /// an exception.
        /// </summary>
        private bool _HasParsed;

        public XmlSchemaSet SchemaSet
        {
            get {return _XmlSchemaSet;}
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
        
        /// <summary>
        /// Returns HasParsed, not IsFragment: a file with two top-level elements fails the document
        /// pass and succeeds as a fragment, so IsFragment is true and the result is true. Schema
        /// loading runs even when neither pass parses.
        /// </summary>
        public bool Analyze(string fileName, string originalFilePath)
        {
            _IsFragment = IsXmlFragment(fileName);

            _XmlSchemaSet = new XmlSchemaSet();
            GetSchemasFromProcessedFile(fileName, originalFilePath);

            // HasSchemas becomes true only if at least one listed .xsd was actually added to the
            // set.
            if (_XmlSchemaSet.Count > 0)
            {
                _HasSchemas = true;
            }
            return _HasParsed;
        }

        /// <summary>
        /// Returns true only when the document pass fails and the fragment pass succeeds. It
        /// returns false both for a well-formed document and for a file neither pass accepts.
        /// </summary>
        private bool IsXmlFragment(string fileName)
        {
            bool isFragment = true;
            bool parsed = false;

            Stream processedStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            XmlDocument processedXmlDocument = new XmlDocument();
            CustomXmlNamespaceManager customns
                = new CustomXmlNamespaceManager(processedXmlDocument.NameTable);

            // The reader overload that takes a node type needs a parser context, which carries the
            // custom namespace manager.
            XmlParserContext context = new XmlParserContext(null, customns, null, XmlSpace.Default);

            XmlTextReader reader = new XmlTextReader(processedStream, XmlNodeType.Document, context);
            // With no resolver, external resources referenced by the file are not fetched.
            reader.XmlResolver = null;
        
            try
            {
                // Reading to the end is the whole test; any well-formedness error throws and is
                // caught below.
                while (reader.Read())
                {
                    
                }
                isFragment = false;
                parsed = true;
            }
            catch
            {
                
            }
            reader.Close();
            processedStream.Close();
            // The file is well-formed as a document, so it is not a fragment.
            if (!isFragment)
            {
                _HasParsed = parsed;
                return false;
            }

            
            // The first stream is already closed, so the file is reopened to read from the start
            // in fragment mode.
            processedStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            
            // Element mode lets the reader accept content with several top-level elements or with
            // text between them.
            reader = new XmlTextReader(processedStream, XmlNodeType.Element, context);
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                }
                // Here isFragment only marks success; the method returns true for this case.
                isFragment = false;
                parsed = true;
            }
            catch
            {

            }
            reader.Close();
            processedStream.Close();
            if (parsed)
            {
                _HasParsed = parsed;
                return true;
            }

            // Neither pass parsed: HasParsed is left unchanged and the file is not treated as a
            // fragment.
            return false;
        }

        /// <summary>
        /// Makes two reading passes, one for schema location attributes and a DOCTYPE and one for
        /// an inline schema element, and then adds the located files to the schema set.
        /// </summary>
        private void GetSchemasFromProcessedFile(string fileName, string originalFilePath)
        {

            List<string> schemanamelist = new List<string>();

            Stream processedStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            
            XmlDocument processedXmlDocument = new XmlDocument();
            CustomXmlNamespaceManager customns
                = new CustomXmlNamespaceManager(processedXmlDocument.NameTable);

            XmlParserContext context = new XmlParserContext(null, customns, null, XmlSpace.Default);

            XmlTextReader reader = new XmlTextReader(processedStream, XmlNodeType.Document, context);
            // Lets a DOCTYPE be read as a DocumentType node instead of rejected, so HasDTD can be
            // set.
            reader.ProhibitDtd = false;
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                    // Only the first element that carries a schema location attribute is used,
                    // because the loop breaks there.
                    if (reader != null && reader.NodeType == XmlNodeType.Element)
                    {
                        if (!reader.HasAttributes)
                        {
                            continue;
                        }

                        // Attributes are looked up by literal qualified name, so only the xsi
                        // prefix matches; noNamespaceSchemaLocation wins over schemaLocation on
                        // the same element.
                        if (reader["xsi:noNamespaceSchemaLocation"] != null)
                        {
                            // there may be more than one schema in this attribute
                            schemanamelist = GetListofSchemas(reader["xsi:noNamespaceSchemaLocation"]);
                            break;
                        }

                        if (reader["xsi:schemaLocation"] != null)
                        {
                            // schemaLocation holds namespace and location pairs; keeping only
                            // tokens that end in .xsd drops the namespace URIs.
                            schemanamelist = GetListofSchemas(reader["xsi:schemaLocation"]);
                            break;
                        }
                    }
                    else if (reader != null && reader.NodeType == XmlNodeType.DocumentType)
                    {
                        _HasDTD = true;
                    }
                }
            }
            catch
            {

            }
            // A parse error above just ends the scan early, and whatever was found so far is kept.
            reader.Close();
            processedStream.Close();

            Stream processedStreamSchemaCheck = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            XmlDocument processedXmlDocumentSchemaCheck = new XmlDocument();
            CustomXmlNamespaceManager customnsSchemaCheck
                = new CustomXmlNamespaceManager(processedXmlDocumentSchemaCheck.NameTable);

            XmlParserContext contextSchemaCheck = new XmlParserContext(null, customnsSchemaCheck, null, XmlSpace.Default);

            XmlTextReader readerSchemaCheck = new XmlTextReader(processedStreamSchemaCheck, XmlNodeType.Document, contextSchemaCheck);
            readerSchemaCheck.ProhibitDtd = false;
            readerSchemaCheck.XmlResolver = null;

            try
            {
                while (readerSchemaCheck.Read())
                {
                    // The match is on local name only, so any element named schema, in any
                    // namespace or none, counts as embedded.
                    if (readerSchemaCheck.NodeType == XmlNodeType.Element && readerSchemaCheck.LocalName == "schema")
                    {
                        _HasEmbeddedSchema = true;
                        break;
                    }
                }
            }
            catch
            {

            }
            readerSchemaCheck.Close();
            processedStreamSchemaCheck.Close();

            if (schemanamelist.Count > 0)
            {
                foreach (string schemaname in schemanamelist)
                {
                    try
                    {
                        // Web locations go straight to the schema set without a local existence
                        // check.
                        if (schemaname.StartsWith("http:") || schemaname.StartsWith("https:"))
                        {
                            _XmlSchemaSet.Add(null, schemaname);
                        }
                        else
                        {
                            // A relative name is checked against the current working directory
                            // first.
                            if (File.Exists(schemaname))
                            {
                                _XmlSchemaSet.Add(null, schemaname);
                            }
                            else
                            {
                                //try relative path
                                string relativefile = "";
                                try
                                {
                                    // The fallback resolves the name against the source file's
                                    // folder, e.g. original docs/a.xml with schema s/b.xsd gives
                                    // docs/s/b.xsd. If this fails, the path stays empty and
                                    // nothing is added.
                                    relativefile = Path.GetFullPath(Path.Combine(new FileInfo(originalFilePath).Directory.FullName, schemaname));
                                }
                                catch
                                {

                                }
                                if (File.Exists(relativefile))
                                {
                                    _XmlSchemaSet.Add(null, relativefile);
                                }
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
       
        /// <summary>
        /// Splits on spaces only, so tabs and newlines are not separators, and keeps tokens ending
        /// in .xsd case-sensitively: "urn:a a.xsd urn:b b.XSD" yields only a.xsd.
        /// </summary>
        private List<string> GetListofSchemas(string schemastring)
        {
            List<string> schemalist = new List<string>();
            string[] schemastringarray = schemastring.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < schemastringarray.GetLength(0); i++)
            {
                if (schemastringarray[i].EndsWith(".xsd"))
                {
                   schemalist.Add(schemastringarray[i]);
                }
            }
            return schemalist;
        }
    }
}
