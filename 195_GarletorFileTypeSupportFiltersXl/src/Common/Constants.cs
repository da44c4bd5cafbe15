/*
 * Collects the string constants shared by the Xliff filter: marker words, XML element and
 * attribute names, namespace and metadata keys, and exception message texts. The constants are
 * internal, so only this assembly sees them even though the classes are public. Several messages
 * are composite-format templates whose numbered placeholders must be supplied when they are
 * formatted.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	/// <summary>
	/// Constants used accross Xliff filter
	/// </summary>
	public static class Constants
    {
	    /// <summary>
	    /// Begin and end markers come in pairs and contain only uppercase letters.
	    /// </summary>
	    internal const string XLIFF_CDATA_BEGIN = "XLIFFCDATABEGIN";
	    internal const string XLIFF_CDATA_END = "XLIFFCDATAEND";
	    internal const string XLIFF_COMMENT_BEGIN = "XLIFFCOMMENTBEGIN";
	    internal const string XLIFF_COMMENT_END = "XLIFFCOMMENTEND";
        /// <summary>
        /// Two characters: a carriage return followed by a line feed.
        /// </summary>
        internal const string CRGRETURN_LNFEED = "\r\n";
        internal const string EMPTY_SPACE = "";

        /// <summary>
        /// These names are lowercase, and XML names are case-sensitive, so the exact spelling
        /// matters.
        /// </summary>
        internal const string CONTAINER_XLIFF = "xliff";
        internal const string CONTAINER_FILE = "file";
        internal const string ATTRIB_ID = "id";
        internal const string ATTR_SOURCE_LANGUAGE = "source-language";
        internal const string ATTR_TARGET_LANGUAGE = "target-language";
        internal const string GARLETOR_NAMESPACE = "garletor";

        /// <summary>
        /// The XLIFF 2.0 namespace URN, which differs from the namespace used by XLIFF 1.x
        /// documents.
        /// </summary>
        internal const string Xliff_2_0_Namespace = "urn:oasis:names:tc:xliff:document:2.0";

        internal const string AUTO_CLONED_META_KEY = "GARLETOR:AutoCloned";

        /// <summary>
        /// In XLIFF 1.2, user-defined state values must begin with this prefix.
        /// </summary>
        internal const string STATE_USER_DEFINED_ATTRIB = "x-";
    }
}

namespace Garletor.FileTypeSupport.Filters.Xliff.Exceptions
{
	/// <summary>
	/// Constants used for exceptions.
	/// </summary>
	public static class ExceptionConst
	{
		internal const string SECURITY_EXCEPTION = "Class not created through factory";
        internal const string INVALID_TRANSUNIT_SOURCE_MISS_EXCEPTION = "Invalid XLIFF file, The trans-unit '{0}' doesn't have source element";
        /// <summary>
        /// Takes two arguments; for example, "trans-unit" and "5" yield "...between the
        /// 'trans-unit'- id '5' of source...".
        /// </summary>
        internal const string COPYVISITOR_MISMATCH_EXCEPTION_WITH_ID = "The target document cannot be created because a mismatch between the '{0}'- id '{1}' of source document and the target document has been detected.";
        internal const string COPYVISITOR_MISMATCH_EXCEPTION = "The target document cannot be created because a mismatch between the source document and the target document has been detected.";
        internal const string DEPENDENCY_EXCEPTION = "Original xliff file is not a dependency file.";
        internal const string GENERATOR_EXCEPTION = "Problem in creating target files";
        internal const string SOURCE_LANGUAGE_MISMATCH_EXCEPTION = "The XLIFF file '{0}' contains a <file> element with different source language ('{2}') than the document source language ('{1}'). This is not supported.";
        internal const string TARGET_LANGUAGE_MISMATCH_EXCEPTION = "The XLIFF file '{0}' contains a <file> element with different target language ('{2}') than the document target language ('{1}'). This is not supported.";
        internal const string TARGET_LANGUAGE_NOTFIND_EXCEPTION = "The XLIFF file '{0}' doen't contains a target language in any <file> elements Please select a target language for further processing.";
        internal const string SEGMENT_END_EXCEPTION = "Segment end without start!";
        internal const string GARLETOR_XLIFF_EXCEPTION = "XLIFF Filter will not process GARLETOR XLIFF Files";
        internal const string SCHEMA_VALIDATION_EXCEPTION = "XLIFF Filter will not process this file,since it has schema validation error(s)";
	}
}
