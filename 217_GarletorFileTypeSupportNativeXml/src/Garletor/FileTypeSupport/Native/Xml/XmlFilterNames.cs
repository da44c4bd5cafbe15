namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// All values here are compile-time constants or fixed strings, so other code may rely on them
    /// to match markers written earlier; changing one can make previously escaped content
    /// unreadable.
    /// </summary>
    public static class XmlFilterNames
    {
        /// <summary>
        /// Name of the root element that is appended to the document when converting the XML into XLIFF.
        /// </summary>
        public const string GarletorRootName = "sdlroot"; // MT Assigned SDLXMLALGO ElementName=sdlroot

        /// <summary>
        /// Document-Type escape doctype name.
        /// </summary>
        /// <remarks>
        /// Implementation: When escaping,
        /// - <c>%DOCTYPE%</c> is replaced by
        /// - <c>&lt;![CDATA[nnnn]]&gt;</c> where nnnn is the original doctype  
        /// </remarks>
        public const string DocTypeName = "!DOCTYPE"; // MT Assigned SDLXMLALGO ElementName=!DOCTYPE

        /// <summary>
        /// Document-Type escape PUBLIC id.
        /// </summary>
        /// <see cref="DocTypeName"/>
        public const string PublicIdName = "PUBLIC"; // MT Assigned SDLXMLALGO ElementName=PUBLIC

        /// <summary>
        /// Document-Type escape SYSTEM id.
        /// </summary>
        /// <see cref="DocTypeName"/>
        public const string SystemIdName = "SYSTEM"; // MT Assigned SDLXMLALGO ElementName=SYSTEM

        /// <summary>
        /// Start of CDATA section.
        /// </summary>
        public const string CDATAStartName = "<![CDATA["; 

        /// <summary>
        /// End of CDATA section.
        /// </summary>
        public const string CDATAEndName = "]]>"; 

        /// <summary>
        /// Begin marker of GARLETOR entity references escaped with GARLETOR entity references.
        /// </summary>
        /// <remarks>
        /// Escaped definition: <c>[[SDLENTITYREF[EntityName]]]</c>.
        /// </remarks>
        public const string BeginGARLETOREntityRefEscape = "[[SDLENTITYREF[";

        /// <summary>
        /// End marker of GARLETOR entity references escaped with GARLETOR entity references.
        /// </summary>
        /// <remarks>
        /// Escaped definition: <c>[[SDLENTITYREF[EntityName]]]</c>.
        /// </remarks>
        public const string EndGARLETOREntityRefEscape = "]]]";

        /// <summary>
        /// The default XML namespace prefix.
        /// </summary>
        /// <remarks>
        /// Used internally to represent the default namespace in XmlSerializers and XmlDocuments.
        /// Cannot be in the <c>System.Xml.XmlNamespaceManager.xml</c> namespace (http://www.w3.org/XML/1998/namespace), as it will not be accepted.
        /// </remarks>
        public const string XmlDefaultNamespacePrefix = "garletor_default_ns_prefix";

        /// <summary>
        /// URL used to determine if a xmlns attribute is GARLETOR-specific.
        /// </summary>
        public const string XmlGarletorNamespaceUri = "http://sdlfalsensuri";

        /// <summary>
        /// Name of the attribute which is bilingual and determines if whitesace should be preserved.
        /// </summary>
        public const string XmlSpaceAttributeName = "xml:space"; // MT Assigned SDLXMLALGO AttributeName=xml:space

        /// <summary>
        /// Value of the attribute that determines when to preserve whitespace.
        /// </summary>
        public const string XmlSpaceAttributePreseveValue = "preserve"; // MT Assigned SDLXMLALGO AttributeValue=preserve

        /// <summary>
        /// Each replacement is the entity-reference escape with the entity name between the
        /// markers, e.g. "lt" gives "[[SDLENTITYREF[" + "lt" + "]]]". They must stay in step with
        /// BeginGARLETOREntityRefEscape and EndGARLETOREntityRefEscape, or escaped references will
        /// not be recognised when they are read back.
        /// </summary>
        public const string XmlReplaceLTString = "[[SDLENTITYREF[lt]]]";
        public const string XmlReplaceGTString = "[[SDLENTITYREF[gt]]]";
        public const string XmlReplaceQUOTString = "[[SDLENTITYREF[quot]]]";
        public const string XmlReplaceAPOSString = "[[SDLENTITYREF[apos]]]";
        public const string XmlReplaceAMPString = "[[SDLENTITYREF[amp]]]";

        /// <summary>
        /// These names are returned as strings rather than type references, so renaming the
        /// processor classes or changing the assembly name will not be caught at compile time.
        /// </summary>
        public static string WhitespaceNormalizingProcessorClass
        {
            get { return "Garletor.FileTypeSupport.Native.Xml.WhitespaceProcessor"; }
        }
        /// <summary>
        /// This is the same assembly name as XmlLangProcessorAssembly; both processors are expected
        /// to live in one assembly.
        /// </summary>
        public static string WhitespaceNormalizingProcessorAssembly
        {
            get { return "Garletor.FileTypeSupport.Native.Xml_1_1"; }
        }
        public static string XmlLangProcessorClass
        {
            get { return "Garletor.FileTypeSupport.Native.Xml.XmlLangProcessor"; }
        }
        public static string XmlLangProcessorAssembly
        {
            get { return "Garletor.FileTypeSupport.Native.Xml_1_1"; }
        }
    }
}
