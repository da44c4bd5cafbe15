/*
 * Holds the shared names of the XML filter. These are the type and assembly names of two
 * processors, derived at run time from live instances, plus string constants for the fragment
 * wrapper element, markup tokens, the manufactured default-namespace prefix and the placeholder
 * text that stands in for entity references.
 */
using System;

namespace Garletor.FileTypeSupport.Native.Xml
{
  

    public static class XmlFilterNames
    {
        // Names
        public static string WhitespaceNormalizingProcessorClass
        {
            get
            {
                // A new processor is built on every read just to take its namespace-qualified type
                // name, which carries no assembly part.
                WhitespaceProcessor proc = new WhitespaceProcessor();
                return proc.GetType().FullName;
            }
        }
        public static string WhitespaceNormalizingProcessorAssembly
        {
            get
            {
                WhitespaceProcessor proc = new WhitespaceProcessor();
                string sAssy = proc.GetType().AssemblyQualifiedName;
                // Keeps the text between the first and second commas of the assembly-qualified
                // name. For "N.WhitespaceProcessor, MyAssembly, Version=..., Culture=..." the
                // result is " MyAssembly", leading space included.
                sAssy = sAssy.Substring(sAssy.IndexOf(",") + 1);
                sAssy = sAssy.Substring(0, sAssy.IndexOf(","));
                return sAssy;
            }
        }

        public static string XmlLangProcessorClass
        {
            get
            {
                XmlLangProcessor proc = new XmlLangProcessor();
                return proc.GetType().FullName;
            }
        }
        public static string XmlLangProcessorAssembly
        {
            get
            {
                XmlLangProcessor proc = new XmlLangProcessor();
                string sAssy = proc.GetType().AssemblyQualifiedName;
                sAssy = sAssy.Substring(sAssy.IndexOf(",") + 1);
                sAssy = sAssy.Substring(0, sAssy.IndexOf(","));
                return sAssy;
            }
        }

        /// <summary>
        /// Element name used to wrap fragment content when the sniffer builds a document for its
        /// XPath tests.
        /// </summary>
        public const string GarletorRootName = "sdlroot";
        public const string DocTypeName = "!DOCTYPE";
        public const string PublicIdName = "PUBLIC";
        public const string SystemIdName = "SYSTEM";
        public const string CDATAStartName = "<![CDATA[";
        public const string CDATAEndName = "]]>";

        // we always expect to see the placeholders in exactly this form...: 
        public const string BeginGARLETOREntityRefEscape = "[[SDLENTITYREF[";
        /// <summary>
        /// Each replacement string below is exactly begin marker, entity name and end marker, for
        /// example "[[SDLENTITYREF[" + "lt" + "]]]".
        /// </summary>
        public const string EndGARLETOREntityRefEscape = "]]]";

        /// <summary>
        /// The sniffer inserts this prefix into unprefixed XPath steps when it finds a default
        /// namespace, so the namespace manager used for the query must map it.
        /// </summary>
        public const string XmlDefaultNamespacePrefix = "garletor_default_ns_prefix";
        public const string XmlGarletorNamespaceUri = "http://sdlfalsensuri";

        public const string XmlSpaceAttributeName = "xml:space";
        public const string XmlSpaceAttributePreseveValue = "preserve";

        // NOTE: ALWAYS replace the "amp" entity first because it is used in the other entities!
        public const string XmlReplaceLTString = "[[SDLENTITYREF[lt]]]";
        public const string XmlReplaceGTString = "[[SDLENTITYREF[gt]]]";
        public const string XmlReplaceQUOTString = "[[SDLENTITYREF[quot]]]";
        public const string XmlReplaceAPOSString = "[[SDLENTITYREF[apos]]]";
        public const string XmlReplaceAMPString = "[[SDLENTITYREF[amp]]]";
    }

}
