namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Constants used in CDATA blocks containing Word fields
    /// </summary>
    internal static class FieldConstants
    {
        #region Field XML tags

        /// <summary>
        /// Marks the start of a complex field
        /// </summary>
        public const string FieldCode = "w:instr";

        /// <summary>
        /// Marks a field instruction
        /// </summary>
        public const string FieldCodeTag = "w:instrText";
        /// <summary>
        /// Instruction text inside a tracked deletion; it needs its own name because it is not
        /// matched by FieldCodeTag.
        /// </summary>
        public const string DeletedFieldCodeTag = "w:delInstrText";

        /// <summary>
        /// Closing tag for a field instruction
        /// </summary>
        public const string FieldCodeEndTag = "</w:instrText>";

        /// <summary>
        /// Opening tag to mark a simple field
        /// </summary>
        public const string SimpleField = "w:fldSimple";

        /// <summary>
        /// Closing tag to mark a simple field
        /// </summary>
        public const string SimpleFieldEnd = "</w:fldSimple>";

        /// <summary>
        /// XML tag type used to replace fields in the content sent to the machine translation provider and to restore the field in the final content
        /// </summary>
        public const string FieldPlaceholderTag = "<field name={0} value=\"{1}\"/>";

        /// <summary>
        /// Indicates that the field has no value
        /// </summary>
        public const string FieldPlaceholderWithNoValueTag = "<field name={0}/>";
        #endregion

        #region Meta constants

        #region Used by SimpleFields and ExtractTextSimpleFields
        /// <summary>
        /// Meta data key used to store the type of the field
        /// </summary>
        public const string FieldType = "FieldType";

        /// <summary>
        /// Meta data key used to store a second instruction token which some fields have
        /// </summary>
        public const string FieldSecondInstructionToken = "FieldSecondInstructionToken";

        /// <summary>
        /// Meta data key which stores the simple field start tag
        /// </summary>
        public const string SimpleFieldStartTagKey = "SimpleFieldStartTag";

        /// <summary>
        /// Meta data key which stores the simple field content
        /// </summary>
        public const string SimpleFieldContentKey = "SimpleFieldContent";

        #endregion

        #region Used by ComplexFields

        /// <summary>
        /// Meta data key used to store the field code tag which starts the complex field
        /// </summary>
        public const string ComplexFieldStartSectionKey = "ComplexFieldStartSection";

        /// <summary>
        /// Meta data key used to store the end segment tag for the field
        /// </summary>
        public const string ComplexFieldEndSectionKey = "ComplexFieldEndSection";

        /// <summary>
        /// Meta data key used to store the paragraph of the start tag for the complex field
        /// This is needed to support fields which span across two different paragraph instances
        /// </summary>
        public const string FieldParagraphKey = "FieldParagraph";

        /// <summary>
        /// Meta data key which stores the field instruction text of a complex field
        /// </summary>
        public const string ComplexFieldInstructionText = "ComplexFieldInstructionText";

        /// <summary>
        /// Meta data key which stores an array of positions of the field segments
        /// See FieldPositions in ComplexField.cs
        /// </summary>
        public const string ComplexFieldPositionsKey = "ComplexFieldPositions";

        /// <summary>
        /// Marks a hyperlink field
        /// </summary>
        public const string HyperlinkFieldType = "HYPERLINK";

        /// <summary>
        /// Table of contents field type; it is also a key in PlaceholderFieldTypes.
        /// </summary>
        public const string TableOfContent = "TOC";

        #endregion

        #region Used by ExtractTextSimpleFields

        /// <summary>
        /// Meta data key which stores the simple field start tag
        /// </summary>
        public const string ExtractTextSimpleFieldStartTagKey = "ExtractTextSimpleFieldStartTag";

        #endregion

        #region Used by ExtractTextComplexFields

        /// <summary>
        /// Meta key for the start section of a complex field whose text is extracted rather than
        /// replaced by a placeholder.
        /// </summary>
        public const string ExtractTextComplexFieldStartSectionKey = "ExtractTextComplexFieldStartSection";

        /// <summary>
        /// Meta data key used to store the paragraph of the start tag for the complex field
        /// This is needed to support fields which span across two different paragraph instances
        /// </summary>
        public const string ExtractTextFieldParagraphIdKey = "ExtractTextFieldParagraphId";

        /// <summary>
        /// Meta data key which stores the field instruction text of a complex field
        /// </summary>
        public const string ExtractTextComplexFieldInstructionText = "ExtractTextInstructionText";

        # endregion

        #region Used by DummyTabPair

        /// <summary>
        /// Field character element; its type attribute takes begin, separate or end, in that order,
        /// for one complex field.
        /// </summary>
        public const string ComplexFieldCharacterTagName = "w:fldChar";

        public const string FieldCharacterType = "w:fldCharType";

        public const string FieldCharacterTypeBegin = "begin";

        public const string FieldCharacterTypeSeparate = "separate";

        public const string FieldCharacterTypeEnd = "end";

        public const string DummyTagPairTypeKey = "DummyTagPairType";

        /// <summary>
        /// Template for a field character element; {0} takes one of the three field character types
        /// above.
        /// </summary>
        public const string ComplexFieldCharacterTag = "<w:fldChar w:fldCharType=\"{0}\"/>";

        public const string ComplexFieldTagPairKey = "ComplexFieldTagPair";

        /// <summary>
        /// Meta keys that track tag pairs across a complex field, counting them and marking where
        /// the field starts and ends.
        /// </summary>
        public const string ComplexFieldTagPairCountKey = "ComplexFieldTagPairCount";

        public const string ComplexFieldStartsHereKey = "ComplexFieldStartsHere";

        public const string ComplexFieldEndsHereKey = "ComplexFieldEndsHere";

        #endregion
        #endregion

        #region Complex field constants

        /// <summary>
        /// Special field type
        /// </summary>
        public const string ComplexFieldMacroButton = "MACROBUTTON";
        /// <summary>
        /// GOTOBUTTON is also a key in PlaceholderAndExtractTextFieldTypes, along with MACROBUTTON.
        /// </summary>
        public const string ComplexFieldGoToButton = "GOTOBUTTON";

        /// <summary>
        /// Quote - used to indicate that the field instruction text is quoted
        /// </summary>
        public const string Quot = "&quot;";

        #endregion

        #region Simple field constants

        /// <summary>
        /// Simple field type
        /// </summary>
        public const string SimpleFieldAuthor = "AUTHOR";
        public const string SimpleFieldComments = "COMMENTS";
        public const string SimpleFieldInfo = "INFO";
        public const string SimpleFieldFileName = "FILENAME";
        public const string SimpleFieldKeywords = "KEYWORDS";
        /// <summary>
        /// These two carry the Complex prefix but are listed among the summary fields with the
        /// simple ones.
        /// </summary>
        public const string ComplexFieldSubject = "SUBJECT";
        public const string ComplexFieldTitle = "TITLE";

        /// <summary>
        /// Document property field type which is used for the summary fields sometimes
        /// </summary>
        public const string SimpleFieldDocProperty = "DOCPROPERTY";

        /// <summary>
        /// Non-summary fields are described below.
        /// 
        /// </summary>
        public const string SimpleFieldFileSize = "FILESIZE";

        /// <summary>
        /// Based on the GARLETOR Drarovex Studio, the TITLE, SUBJECT, KEYWORDS, COMMENTS, LASTSAVEDBY, FILENAME, AUTHOR, FILESIZE, NUMCHARS, 
        /// NUMPAGES, NUMWORDS, TEMPLATE, USERNAME do not have a nested field and pretend like there it is just plain text.
        /// 
        /// TITLE, SUBJECT, KEYWORDS (KEYWORDS may show up as seperate paragraphs, though it case does not exist much), COMMENTS are the 
        /// Summary fields set by the computer in the drarovex screenshots which are translatable unlike the rest of the fields. Based on 
        /// the fields document
        /// 
        /// http://officeopenxml.com/WPfield.php
        /// 
        /// specific field types LASTSAVEDBY, FILENAME, AUTHOR, FILESIZE, NUMCHARS, NUMPAGES, NUMWORDS and TEMPLATE seem to be only handled
        /// in Drarovex and as plain text though, in that case we need to not add it to the placeholder fields
        /// </summary>
        public const string ComplexFieldLastSavedBy = "LASTSAVEDBY";
        /// <summary>
        /// Statistics and template fields appear in PlaceholderFieldTypes but in no summary list.
        /// </summary>
        public const string SimpleFieldNumChars = "NUMCHARS";
        public const string SimpleFieldNumPages = "NUMPAGES";
        public const string SimpleFieldNumWords = "NUMWORDS";
        public const string SimpleFieldTemplate = "TEMPLATE";

        #endregion

        #region Custom field data e.g. User address, Initials and Name
        /// <summary>
        /// Custom field data
        /// </summary>
        public const string FieldUserAddress = "USERADDRESS";
        /// <summary>
        /// User fields also appear in SimpleFieldsWithQuotDelimiter and
        /// PlaceholderAndExtractTextFieldTypes.
        /// </summary>
        public const string FieldUserInitials = "USERINITIALS";
        public const string FieldUserName = "USERNAME";

        #endregion

        #region Additional field constants used in content extraction, content restoration and preview

        /// <summary>
        /// Document properties summary fields are the fields in metadata which Word
        /// places at the top of the content.
        /// </summary>
        public static readonly List<string> DocumentPropertiesSummaryFields = new List<string> 
        { 
            SimpleFieldAuthor, SimpleFieldComments, SimpleFieldInfo, SimpleFieldKeywords, 
            ComplexFieldSubject, ComplexFieldTitle, SimpleFieldDocProperty 
        };
        /// <summary>
        /// Maps core-properties element names to field types, ignoring case; FILENAME, INFO and
        /// DOCPROPERTY have no core-property entry.
        /// </summary>
        public static readonly Dictionary<string, string> DocumentPropertiesSummaryPlaceholderFields = 
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "dc:creator", SimpleFieldAuthor }, { "dc:description", SimpleFieldComments }, { "cp:keywords", SimpleFieldKeywords }, 
                { "dc:subject", ComplexFieldSubject }, { "dc:title", ComplexFieldTitle }
            };
        /// <summary>
        /// A list of field lists so more groups can be checked in one pass; it holds only the
        /// summary list.
        /// </summary>
        public static readonly List<List<string>> AllDocumentPropertiesFields = new List<List<string>> 
        { 
            DocumentPropertiesSummaryFields 
        };

        /// <summary>
        /// Field types whose instruction holds a second token, such as a property name, stored
        /// under FieldSecondInstructionToken.
        /// </summary>
        public static readonly List<string> FieldsWithTwoInstructionTokens = new List<string>
                {
                    SimpleFieldInfo, SimpleFieldDocProperty 
                };

        /// <summary>
        /// Field types whose instruction values are enclosed in quotes, written as Quot.
        /// </summary>
        public static readonly List<string> SimpleFieldsWithQuotDelimiter = new List<string>
        {
            SimpleFieldInfo, SimpleFieldAuthor, SimpleFieldComments, SimpleFieldKeywords, 
            ComplexFieldTitle, FieldUserAddress, FieldUserName, FieldUserInitials
        };

        /// <summary>
        /// SUBJECT and TITLE can carry a second token without being in
        /// FieldsWithTwoInstructionTokens.
        /// </summary>
        public static readonly List<string> SimpleFieldsWithSecondToken = new List<string>
        {
            ComplexFieldSubject, ComplexFieldTitle 
        };

        /// <summary>
        /// Field types replaced by a placeholder, matched without regard to case; each value is the
        /// quoted name shown to translators.
        /// </summary>
        public static readonly Dictionary<string, string> PlaceholderFieldTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            #region Date and time related
            { "AUTOTEXT", "\"AutoText\"" },
            { "CREATEDATE", "\"CreateDate\"" },
            { "DATE", "\"Date\"" },
            { "EDITTIME", "\"EditTime\"" },
            { "PRINTDATE", "\"PrintDate\"" },
            { "SAVEDATE", "\"SaveDate\"" },
            { "TIME", "\"Time\"" },
            #endregion

            #region Page Numbers
            { "PAGE", "\"Page\"" },
            { "PAGEREF", "\"PageRef\"" },
            { "REF", "\"Ref\"" },
            { "NOTEREF", "\"NoteRef\"" },
            #endregion

            #region Document automation field types
            { "COMPARE", "\"Compare\"" },
            { "PRINT", "\"Print\"" },
            { "DOCVARIABLE", "\"DocVariable\"" },
            #endregion

            #region Index and table of contents field types
            { "TOC", "\"Toc\"" },
            #endregion

            #region Information Field Types
            { "DOCPROPERTY", "\"DocProperty\"" },
            { "FILENAME", "\"FileName\"" },
            { "AUTHOR", "\"Author\"" },
            { "COMMENTS", "\"Comments\"" },
            { "INFO", "\"Info\"" },
            { "KEYWORDS", "\"Keywords\"" },
            { "SUBJECT", "\"Subject\"" },
            { "TITLE", "\"Title\"" },
            { "FILESIZE", "\"FileSize\"" },
            { "LASTSAVEDBY", "\"LastSavedBy\"" },
            { "NUMCHARS", "\"NumChars\"" },
            { "NUMPAGES", "\"NumPages\"" },
            { "NUMWORDS", "\"NumWords\"" },
            { "TEMPLATE", "\"Template\"" },
            #endregion

            #region Miscellaneous field types
            { "AUTONUM", "\"AutoNum\"" },
            { "AUTONUMLGL", "\"AutoNumLgl\"" },
            { "AUTONUMOUT", "\"AutoNumOut\"" },
            { "BARCODE", "\"BarCode\"" }, 
            { "LISTNUM", "\"ListNum\"" }, 
            { "REVNUM", "\"RevNum\"" }, 

            { "SECTION", "\"Section\"" }, 
            { "SECTIONPAGES", "\"SectionPages\"" },
            { "SEQ", "\"Seq\"" }, 
            #endregion
        };

        /// <summary>
        /// Uses the default comparer, so unlike the other field tables a lookup here is
        /// case-sensitive.
        /// </summary>
        public static readonly Dictionary<string, string> PlaceholderWithNotTranslatableNestedContent = new Dictionary<string, string>
                                                                                               {
                                                                                                   { "AUTOTEXT", "\"AutoText\"" }
                                                                                               };

        /// <summary>
        /// Fields that get a placeholder while their nested text is still extracted; matched
        /// without regard to case.
        /// </summary>
        public static readonly Dictionary<string, string> PlaceholderAndExtractTextFieldTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "GOTOBUTTON", "\"GoToButton\"" },
            { "MACROBUTTON", "\"MacroButtion\"" },
            
            // USERINITIALS, USERNAME, USERADDRESS doesn't have a nested field in Word but might have in other Office applications hence is kept as a nested field    
            { "USERADDRESS", "\"UserAddress\"" },
            { "USERINITIALS", "\"UserInitials\"" },
            { "USERNAME", "\"UserName\"" }
        };

        /// <summary>
        /// Tables searched for a display name; a key present in both would have two possible
        /// displays.
        /// </summary>
        public static readonly List<Dictionary<string, string>> PlaceholderFieldTypesDisplays = new List<Dictionary<string, string>>
        {
            // The key and value in dictionary are identical means there is no dictionary mapping needed and the instruction text
            // shows in the status bar directly.
            PlaceholderFieldTypes, PlaceholderAndExtractTextFieldTypes
        };

        #endregion
    }
}
