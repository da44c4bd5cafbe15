/*
 * Maps the element text of an OpenDocument XML stream to the Tags enumeration and attaches per-tag
 * properties to each Tags value. Each entry holds a TagType (structure, inline, or the start or
 * end of a pair) and two Boolean flags. String constants give the raw tag text and the attribute
 * names. On first use of the class, the static constructor fills the TagProperties array with one
 * slot per Tags value, then builds FullDictionary from that array. Callers can then turn tag text
 * into a Tags value and pass it to Type, IsNeedTreating and IsNeedStoring, which read the same
 * slot back. Every lookup depends on that one-time construction having finished without an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    /// <summary>
    /// All state is static and is set once by the type initializer. If that initializer throws, for
    /// example on a duplicate tag name, every later use of the class throws
    /// TypeInitializationException rather than returning partial data.
    /// </summary>
    public static class TagDirectory
    {
        //base tags
        public const String None = "none";
        /// <summary>
        /// Like None, this is not in angle-bracket form. Its entry is a StructureTag with both
        /// flags false, so a tag that resolves to Unknown is reported as needing neither kind of
        /// handling.
        /// </summary>
        public const String Unknown = "unknown";
        /// <summary>
        /// Opening-tag constants stop before any attributes and before '&gt;'. A FullDictionary
        /// lookup therefore succeeds with "&lt;text:p" and fails with "&lt;text:p&gt;" or
        /// "&lt;text:p text:style-name=...". This text is also a prefix of "&lt;text:page-number",
        /// "&lt;text:placeholder" and others, so only a whole-name comparison tells them apart.
        /// </summary>
        public const String ParagraphStart = "<text:p";
        /// <summary>
        /// Closing-tag constants are complete, including the '&lt;/' and the final '&gt;'. This
        /// text is therefore looked up as the whole closing element, unlike the open-ended start
        /// prefix above it.
        /// </summary>
        public const String ParagraphEnd = "</text:p>";
        /// <summary>
        /// Headings get the same StructureTag type and flags as paragraphs in the initializer.
        /// </summary>
        public const String HeadingStart = "<text:h";
        public const String HeadingEnd = "</text:h>";
        /// <summary>
        /// One of the few TagPairStart entries: its end tag below is registered as TagPairEnd, so
        /// the two are told apart by TagType as well as by their Tags value.
        /// </summary>
        public const String TextSpanStart = "<text:span";
        public const String TextSpanEnd = "</text:span>";
        /// <summary>
        /// "&lt;text:sequence" is a prefix of the three sequence-decl constants that follow. None
        /// of the initializers here gives those three a TagProperties slot, so they are not keys of
        /// FullDictionary as built here.
        /// </summary>
        public const String TextSequenceStart = "<text:sequence";
        public const String TextSequenceEnd = "</text:sequence>";
        public const String TextSequenceDecl = "<text:sequence-decl";
        /// <summary>
        /// The plural start form "&lt;text:sequence-decls" extends the singular TextSequenceDecl by
        /// one letter. Any prefix-based test would match both.
        /// </summary>
        public const String TextSequenceDeclStart = "<text:sequence-decls";
        public const String TextSequenceDeclEnd = "</text:sequence-decls>";
        /// <summary>
        /// Declared among the base tags, but its slot is filled in InitializeFieldsAndVariables
        /// with the other sender fields. Where a constant sits in this list has no effect; only its
        /// Tags index decides the slot.
        /// </summary>
        public const String TextSenderCountryStart = "<text:sender-country";
        public const String TextSenderCountryEnd = "</text:sender-country>";
        /// <summary>
        /// Style definitions get a StructureTag entry with both flags false. The same holds for
        /// automatic styles, font declarations, default styles and the style property elements.
        /// </summary>
        public const String StyleStart = "<style:style";
        public const String StyleEnd = "</style:style>";
        /// <summary>
        /// Like the style entries, automatic-style bounds are registered with both flags false.
        /// </summary>
        public const String OfficeAutomaticStylesStart = "<office:automatic-styles";
        public const String OfficeAutomaticStylesEnd = "</office:automatic-styles>";
        /// <summary>
        /// The constant keeps its spelling "MultyplySpaces" while the enum member it fills is
        /// Tags.MultiplySpaces. "&lt;text:s" is a prefix of "&lt;text:span", "&lt;text:section",
        /// "&lt;text:sequence", "&lt;text:sender-..." and "&lt;text:script", so only exact key
        /// lookups keep this InLineTag apart from them.
        /// </summary>
        public const String MultyplySpaces = "<text:s";
        /// <summary>
        /// "&lt;text:tab" is a prefix of "&lt;text:table-count", "&lt;text:table-index" and
        /// "&lt;text:table-of-content". An exact match resolves it to the InLineTag Tab, while the
        /// longer names resolve to their own entries.
        /// </summary>
        public const String Tab = "<text:tab";
        /// <summary>
        /// Registered as an InLineTag with both flags true, the same as Tab and the spaces tag.
        /// </summary>
        public const String LineBreak = "<text:line-break";
        /// <summary>
        /// "&lt;text:a" is a prefix of "&lt;text:alphabetical-index...", "&lt;text:author-name" and
        /// "&lt;text:author-initials". Its entry is a TagPairStart, while "&lt;draw:a" further down
        /// is a StructureTag.
        /// </summary>
        public const String HyperlinkStart = "<text:a";
        public const String HyperlinkEnd = "</text:a>";
        /// <summary>
        /// The style property elements have no end constants and are registered as StructureTag
        /// with both flags false.
        /// </summary>
        public const String StyleTextProperties = "<style:text-properties";
        public const String StyleParagraphProperties = "<style:paragraph-properties";
        /// <summary>
        /// "&lt;text:list" is a prefix of both "&lt;text:list-item" and "&lt;text:list-header",
        /// which have their own entries with different flags.
        /// </summary>
        public const String ListStart = "<text:list";
        public const String ListEnd = "</text:list>";
        public const String ListItemStart = "<text:list-item";
        public const String ListItemEnd = "</text:list-item>";
        public const String ListHeaderStart = "<text:list-header";
        public const String ListHeaderEnd = "</text:list-header>";
        /// <summary>
        /// HeaderStart is a prefix of HeaderLeftStart, and FooterStart of FooterLeftStart. All
        /// eight header and footer bounds are StructureTag entries with both flags true.
        /// </summary>
        public const String HeaderStart = "<style:header";
        public const String HeaderEnd = "</style:header>";
        public const String FooterStart = "<style:footer";
        public const String FooterEnd = "</style:footer>";
        public const String HeaderLeftStart = "<style:header-left";
        public const String HeaderLeftEnd = "</style:header-left>";
        public const String FooterLeftStart = "<style:footer-left";
        public const String FooterLeftEnd = "</style:footer-left>";
        /// <summary>
        /// The start and end of master styles are two of the three pairs that IsContentBodyStartTag
        /// and IsContentBodyEndTag recognise.
        /// </summary>
        public const String OfficeMasterStylesStart = "<office:master-styles";
        public const String OfficeMasterStylesEnd = "</office:master-styles>";
        /// <summary>
        /// "&lt;table:table" is a prefix of every other table element constant below, including
        /// "&lt;table:table-row" and "&lt;table:table-cell". Only exact keys resolve them to their
        /// own Tags values.
        /// </summary>
        public const String TableStart = "<table:table";
        public const String TableEnd = "</table:table>";
        public const String TableRowStart = "<table:table-row";
        public const String TableRowEnd = "</table:table-row>";
        public const String TableRowGroupStart = "<table:table-row-group";
        public const String TableRowGroupEnd = "</table:table-row-group>";
        public const String TableCellStart = "<table:table-cell";
        public const String TableCellEnd = "</table:table-cell>";
        /// <summary>
        /// It differs from TableCellStart only by the trailing underscore, so the two are distinct
        /// FullDictionary keys with separate slots. Both are StructureTag entries with both flags
        /// true.
        /// </summary>
        public const String TableCellCompressedStart = "<table:table-cell_";//hack to not catch style:property-name="table-cell-center"
        /// <summary>
        /// Column, covered cell and scenario are single elements with no end constant. Each still
        /// gets its own StructureTag slot.
        /// </summary>
        public const String TableColumn = "<table:table-column";
        public const String TableCellCovered = "<table:covered-table-cell";
        public const String TableScenario = "<table:scenario";
        public const String TableHeaderRowsStart = "<table:table-header-rows";
        public const String TableHeaderRowsEnd = "</table:table-header-rows>";
        /// <summary>
        /// These two use underscores and no angle brackets. They can only come from text that is
        /// exactly "table_name_start" or "table_name_end". Both entries carry the first flag true
        /// and the second false.
        /// </summary>
        public const String TableNameStart = "table_name_start";
        public const String TableNameEnd = "table_name_end";
        /// <summary>
        /// Unlike the text hyperlink "&lt;text:a", this draw anchor is registered as a StructureTag
        /// rather than as a tag pair.
        /// </summary>
        public const String DrawAStart = "<draw:a";
        public const String DrawAEnd = "</draw:a>";
        public const String DrawFrameStart = "<draw:frame";
        public const String DrawFrameEnd = "</draw:frame>";
        /// <summary>
        /// A single start constant with no matching end constant; its slot is a StructureTag with
        /// both flags true.
        /// </summary>
        public const String DrawFloatingFrameStart = "<draw:floating-frame";
        public const String DrawTextBoxStart = "<draw:text-box";
        public const String DrawTextBoxEnd = "</draw:text-box>";
        /// <summary>
        /// "&lt;draw:image" is a prefix of "&lt;draw:image-map", which has its own start and end
        /// entries.
        /// </summary>
        public const String DrawImage = "<draw:image";
        public const String DrawImageMapStart = "<draw:image-map";
        public const String DrawImageMapEnd = "</draw:image-map>";
        /// <summary>
        /// The svg title and description pairs are all StructureTag entries with both flags true.
        /// </summary>
        public const String SvgTitleStart = "<svg:title";
        public const String SvgTitleEnd = "</svg:title>";
        public const String SvgDescriptionStart = "<svg:desc";
        public const String SvgDescriptionEnd = "</svg:desc>";
        /// <summary>
        /// Conditional and hidden text are registered as InLineTag for both their start and end
        /// constants, not as TagPairStart and TagPairEnd.
        /// </summary>
        public const String ConditionalTextStart = "<text:conditional-text";
        public const String ConditionalTextEnd = "</text:conditional-text>";
        public const String HiddenTextStart = "<text:hidden-text";
        public const String HiddenTextEnd = "</text:hidden-text>";
        /// <summary>
        /// Unlike the hidden-text pair above, a hidden paragraph is a StructureTag.
        /// </summary>
        public const String HiddenParagraph = "<text:hidden-paragraph";
        /// <summary>
        /// "&lt;draw:object" is a prefix of "&lt;draw:object-ole". Both are StructureTag entries
        /// with both flags true, so only the Tags value distinguishes them.
        /// </summary>
        public const String DrawObject = "<draw:object";
        public const String DrawObjectOle = "<draw:object-ole";
        public const String DrawPluginStart = "<draw:plugin";
        public const String DrawPluginEnd = "</draw:plugin>";
        public const String DrawParamStart = "<draw:param";
        public const String DrawParamEnd = "</draw:param>";
        /// <summary>
        /// Two annotation prefixes, "office:" and "officeooo:", are kept as separate keys with
        /// identical StructureTag entries and flags.
        /// </summary>
        public const String NoteStart = "<office:annotation";
        public const String NoteEnd = "</office:annotation>";
        public const String OfficeoooAnnotationStart = "<officeooo:annotation";
        public const String OfficeoooAnnotationEnd = "</officeooo:annotation>";
        /// <summary>
        /// These Dublin Core constants have no "Start" suffix on their opening form; the suffix
        /// "End" alone marks the closing text.
        /// </summary>
        public const String DcCreator = "<dc:creator";
        public const String DcCreatorEnd = "</dc:creator>";
        public const String DcDate = "<dc:date";
        public const String DcDateEnd = "</dc:date>";
        /// <summary>
        /// "&lt;text:note" is a prefix of "&lt;text:note-citation", "&lt;text:note-body",
        /// "&lt;text:note-ref" and "&lt;text:notes-configuration". Each of these has its own entry
        /// with different flags.
        /// </summary>
        public const String FootNoteStart = "<text:note";
        public const String FootNoteEnd = "</text:note>";
        /// <summary>
        /// The citation start has the first flag true and the second false. Its end has both flags
        /// false, so start and end of this pair do not share flags.
        /// </summary>
        public const String CitationStart = "<text:note-citation";
        public const String CitationEnd = "</text:note-citation>";
        public const String NoteBodyStart = "<text:note-body";
        public const String NoteBodyEnd = "</text:note-body>";
        /// <summary>
        /// Three forms share one stem: a single InLineTag mark, a TagPairStart and a TagPairEnd.
        /// The end form is its own empty element, so it begins with "&lt;" and not "&lt;/".
        /// </summary>
        public const String ReferenceMark = "<text:reference-mark";
        public const String ReferenceMarkStart = "<text:reference-mark-start";
        public const String ReferenceMarkEnd = "<text:reference-mark-end";
        /// <summary>
        /// Reference, bookmark, note and sequence references are StructureTag entries with the
        /// first flag true and the second false. This is the opposite of the marks they point to,
        /// which have both flags true.
        /// </summary>
        public const String ReferenceRefStart = "<text:reference-ref";
        public const String ReferenceRefEnd = "</text:reference-ref>";
        /// <summary>
        /// Like the reference mark, the bookmark has a single InLineTag form plus a start and end
        /// registered as TagPairStart and TagPairEnd.
        /// </summary>
        public const String Bookmark = "<text:bookmark";
        public const String BookmarkStart = "<text:bookmark-start";
        public const String BookmarkEnd = "<text:bookmark-end";
        public const String BookmarkRefStart = "<text:bookmark-ref";
        public const String BookmarkRefEnd = "</text:bookmark-ref>";
        public const String NoteRefStart = "<text:note-ref";
        public const String NoteRefEnd = "</text:note-ref>";
        public const String SequenceRefStart = "<text:sequence-ref";
        public const String SequenceRefEnd = "</text:sequence-ref>";
        /// <summary>
        /// "&lt;text:section" is a prefix of "&lt;text:section-source". The source element is
        /// registered with the second flag false while the section itself has both flags true.
        /// </summary>
        public const String SectionStart = "<text:section";
        public const String SectionEnd = "</text:section>";
        public const String SectionSource = "<text:section-source";
        /// <summary>
        /// The DDE source is a StructureTag with the first flag true and the second false, like the
        /// section source.
        /// </summary>
        public const String DDESource = "<office:dde-source";
        /// <summary>
        /// Contains a space, so it can never be an XML element name and only matches this exact
        /// text. Its entry is the only one with the first flag false and the second true.
        /// </summary>
        public const String HiddenSection = "hidden section";
        /// <summary>
        /// Tracked-change elements are all filled in InitializeTrackChangesValiarbles with both
        /// flags false.
        /// </summary>
        public const String TrackedChangesStart = "<text:tracked-changes";
        public const String TrackedChangesEnd = "</text:tracked-changes>";
        /// <summary>
        /// "&lt;text:change" is a prefix of "&lt;text:change-start" and "&lt;text:change-end". The
        /// end form is an empty element beginning with "&lt;".
        /// </summary>
        public const String ChangeText = "<text:change";
        public const String ChangeStart = "<text:change-start";
        public const String ChangeEnd = "<text:change-end";
        /// <summary>
        /// Body start and end form one of the three pairs checked by IsContentBodyStartTag and
        /// IsContentBodyEndTag.
        /// </summary>
        public const String BodyStart = "<office:body";
        public const String BodyEnd = "</office:body>";
        /// <summary>
        /// "&lt;office:meta" has a different namespace from "&lt;meta:keyword" and
        /// "&lt;meta:user-defined", so they never collide as keys. MetaStart and MetaEnd are the
        /// third pair of content-body bounds.
        /// </summary>
        public const String MetaStart = "<office:meta";
        public const String MetaEnd = "</office:meta>";
        /// <summary>
        /// The form control is registered as an InLineTag for both start and end, unlike the other
        /// draw elements, which are StructureTag.
        /// </summary>
        public const String DrawControlStart = "<draw:control";
        public const String DrawControlEnd = "</draw:control>";
        /// <summary>
        /// Draw pages and master pages are StructureTag entries with both flags true.
        /// </summary>
        public const String DrawPageStart = "<draw:page";
        public const String DrawPageEnd = "</draw:page>";
        public const String StyleMasterPageStart = "<style:master-page";
        public const String StyleMasterPageEnd = "</style:master-page>";
        /// <summary>
        /// The field and variable constants from here through the page-variable pair get InLineTag
        /// entries with both flags true in InitializeFieldsAndVariables. The exceptions are the
        /// label and user-field-input pairs, which get StructureTag entries.
        /// </summary>
        public const String TextVariableSetStart = "<text:variable-set";
        public const String TextVariableSetEnd = "</text:variable-set>";
        public const String TextVariableGetStart = "<text:variable-get";
        public const String TextVariableGetEnd = "</text:variable-get>";
        public const String TextDateStart = "<text:date";
        public const String TextDateEnd = "</text:date>";
        public const String TextTimeStart = "<text:time";
        public const String TextTimeEnd = "</text:time>";
        /// <summary>
        /// "&lt;text:page-number" and "&lt;text:page-count" share the stem "&lt;text:page-". Exact
        /// keys keep them apart, and keep both apart from "&lt;text:p".
        /// </summary>
        public const String TextPageNumberStart = "<text:page-number";
        public const String TextPageNumberEnd = "</text:page-number>";
        public const String TextPageCountStart = "<text:page-count";
        public const String TextPageCountEnd = "</text:page-count>";
        public const String TextParagraphCountStart = "<text:paragraph-count";
        public const String TextParagraphCountEnd = "</text:paragraph-count>";
        public const String TextWordCountStart = "<text:word-count";
        public const String TextWordCountEnd = "</text:word-count>";
        public const String TextCharacterCountStart = "<text:character-count";
        public const String TextCharacterCountEnd = "</text:character-count>";
        public const String TextTableCountStart = "<text:table-count";
        public const String TextTableCountEnd = "</text:table-count>";
        public const String TextImageCountStart = "<text:image-count";
        public const String TextImageCountEnd = "</text:image-count>";
        public const String TextObjectCountStart = "<text:object-count";
        public const String TextObjectCountEnd = "</text:object-count>";
        public const String TextSubjectStart = "<text:subject";
        public const String TextSubjectEnd = "</text:subject>";
        /// <summary>
        /// This text field title is a different key from the Dublin Core "&lt;dc:title" below. It
        /// is an InLineTag, while DcTitle is a StructureTag.
        /// </summary>
        public const String TextTitleStart = "<text:title";
        public const String TextTitleEnd = "</text:title>";
        public const String TextInitialCreatorStart = "<text:initial-creator";
        public const String TextInitialCreatorEnd = "</text:initial-creator>";
        public const String TextAuthorNameStart = "<text:author-name";
        public const String TextAuthorNameEnd = "</text:author-name>";
        public const String TextAuthorInitialsStart = "<text:author-initials";
        public const String TextAuthorInitialsEnd = "</text:author-initials>";
        public const String TextChapterStart = "<text:chapter";
        public const String TextChapterEnd = "</text:chapter>";
        public const String TextFileNameStart = "<text:file-name";
        public const String TextFileNameEnd = "</text:file-name>";
        /// <summary>
        /// The sender fields, including sender-country declared earlier, all become InLineTag
        /// entries with both flags true.
        /// </summary>
        public const String TextSenderCompanyStart = "<text:sender-company";
        public const String TextSenderCompanyEnd = "</text:sender-company>";
        public const String TextSenderFirstNameStart = "<text:sender-firstname";
        public const String TextSenderFirstNameEnd = "</text:sender-firstname>";
        public const String TextSenderLastNameStart = "<text:sender-lastname";
        public const String TextSenderLastNameEnd = "</text:sender-lastname>";
        public const String TextSenderInitialsStart = "<text:sender-initials";
        public const String TextSenderInitialsEnd = "</text:sender-initials>";
        public const String TextSenderStreetStart = "<text:sender-street";
        public const String TextSenderStreetEnd = "</text:sender-street>";
        public const String TextSenderPostalCodeStart = "<text:sender-postal-code";
        public const String TextSenderPostalCodeEnd = "</text:sender-postal-code>";
        public const String TextSenderCityStart = "<text:sender-city";
        public const String TextSenderCityEnd = "</text:sender-city>";
        public const String TextSenderTitleStart = "<text:sender-title";
        public const String TextSenderTitleEnd = "</text:sender-title>";
        public const String TextSenderPositionStart = "<text:sender-position";
        public const String TextSenderPositionEnd = "</text:sender-position>";
        public const String TextSenderPhonePrivateStart = "<text:sender-phone-private";
        public const String TextSenderPhonePrivateEnd = "</text:sender-phone-private>";
        public const String TextSenderPhoneWorkStart = "<text:sender-phone-work";
        public const String TextSenderPhoneWorkEnd = "</text:sender-phone-work>";
        public const String TextSenderFaxStart = "<text:sender-fax";
        public const String TextSenderFaxEnd = "</text:sender-fax>";
        public const String TextSenderEmailStart = "<text:sender-email";
        public const String TextSenderEmailEnd = "</text:sender-email>";
        public const String TextSenderStateOrProvinceStart = "<text:sender-state-or-province";
        public const String TextSenderStateOrProvinceEnd = "</text:sender-state-or-province>";
        public const String TextTemplateNameStart = "<text:template-name";
        public const String TextTemplateNameEnd = "</text:template-name>";
        public const String TextDescriptionStart = "<text:description";
        public const String TextDescriptionEnd = "</text:description>";
        public const String TextCreatorStart = "<text:creator";
        public const String TextCreatorEnd = "</text:creator>";
        public const String TextCreationTimeStart = "<text:creation-time";
        public const String TextCreationTimeEnd = "</text:creation-time>";
        public const String TextCreationDateStart = "<text:creation-date";
        public const String TextCreationDateEnd = "</text:creation-date>";
        public const String TextKeyWordsStart = "<text:keywords";
        public const String TextKeyWordsEnd = "</text:keywords>";
        public const String TextPrintedByStart = "<text:printed-by";
        public const String TextPrintedByEnd = "</text:printed-by>";
        public const String TextPrintTimeStart = "<text:print-time";
        public const String TextPrintTimeEnd = "</text:print-time>";
        public const String TextPrintDateStart = "<text:print-date";
        public const String TextPrintDateEnd = "</text:print-date>";
        public const String TextModificationTimeStart = "<text:modification-time";
        public const String TextModificationTimeEnd = "</text:modification-time>";
        public const String TextModificationDateStart = "<text:modification-date";
        public const String TextModificationDateEnd = "</text:modification-date>";
        public const String TextEditingCyclesStart = "<text:editing-cycles";
        public const String TextEditingCyclesEnd = "</text:editing-cycles>";
        public const String TextEditingDurationStart = "<text:editing-duration";
        public const String TextEditingDurationEnd = "</text:editing-duration>";
        public const String TextDDEConnectionStart = "<text:dde-connection";
        public const String TextDDEConnectionEnd = "</text:dde-connection>";
        /// <summary>
        /// Expression, variable-input and user-field elements follow the same InLineTag pattern as
        /// the other fields.
        /// </summary>
        public const String TextExpressionStart = "<text:expression";
        public const String TextExpressionEnd = "</text:expression>";
        public const String TextVariableInputStart = "<text:variable-input";
        public const String TextVariableInputEnd = "</text:variable-input>";
        public const String TextUserFieldGetStart = "<text:user-field-get";
        public const String TextUserFieldGetEnd = "</text:user-field-get>";
        /// <summary>
        /// "&lt;text:user-field-decl" and "&lt;text:user-field-get" share the stem
        /// "&lt;text:user-field-". "&lt;text:user-field-input" below also shares it but is
        /// registered as a StructureTag.
        /// </summary>
        public const String TextUserFieldDeclStart = "<text:user-field-decl";
        public const String TextUserFieldDeclEnd = "</text:user-field-decl>";
        public const String TextUserDefinedStart = "<text:user-defined";
        public const String TextUserDefinedEnd = "</text:user-defined>";
        public const String TextDatabaseNameStart = "<text:database-name";
        public const String TextDatabaseNameEnd = "</text:database-name>";
        public const String TextDatabaseDisplayStart = "<text:database-display";
        public const String TextDatabaseDisplayEnd = "</text:database-display>";
        public const String TextDatabaseRowNumberStart = "<text:database-row-number";
        public const String TextDatabaseRowNumberEnd = "</text:database-row-number>";
        public const String TextDropDownStart = "<text:drop-down";
        public const String TextDropDownEnd = "</text:drop-down>";
        public const String TextTextInputStart = "<text:text-input";
        public const String TextTextInputEnd = "</text:text-input>";
        public const String TextPlaceHolderStart = "<text:placeholder";
        public const String TextPlaceHolderEnd = "</text:placeholder>";
        /// <summary>
        /// Built at compile time from TextLabel, which is declared further down; constant fields
        /// may refer to later constants. This gives "&lt;" + "text:label" = "&lt;text:label" and
        /// "&lt;/" + "text:label" + "&gt;" = "&lt;/text:label&gt;".
        /// </summary>
        public const String TextLabelStart = "<" + TextLabel;
        public const String TextLabelEnd = "</" + TextLabel + ">";
        /// <summary>
        /// Unlike the neighbouring field tags, the user-field input pair is registered as a
        /// StructureTag.
        /// </summary>
        public const String TextUserFieldInputStart = "<text:user-field-input";
        public const String TextUserFieldInputEnd = "</text:user-field-input>";
        public const String TextDataBaseRowSelectStart = "<text:database-row-select";
        public const String TextDataBaseRowSelectEnd = "</text:database-row-select>";
        public const String TextDataBaseNextStart = "<text:database-next";
        public const String TextDataBaseNextEnd = "</text:database-next>";
        public const String TextPageVariableGetStart = "<text:page-variable-get";
        public const String TextPageVariableGetEnd = "</text:page-variable-get>";
        public const String TextPageVariableSetStart = "<text:page-variable-set";
        public const String TextPageVariableSetEnd = "</text:page-variable-set>";
        /// <summary>
        /// Keyword and user-defined metadata constants, like the Dublin Core ones, omit "Start" on
        /// their opening form. All of them become StructureTag entries with both flags true.
        /// </summary>
        public const String MetaKeyword = "<meta:keyword";
        public const String MetaKeywordEnd = "</meta:keyword>";
        public const String MetaUserDefined = "<meta:user-defined";
        public const String MetaUserDefinedEnd = "</meta:user-defined>";
        public const String DcTitle = "<dc:title";
        public const String DcTitleEnd = "</dc:title>";
        public const String DcSubject = "<dc:subject";
        public const String DcSubjectEnd = "</dc:subject>";
        public const String DcDescription = "<dc:description";
        public const String DcDescriptionEnd = "</dc:description>";
        /// <summary>
        /// Macro execution and the event-listener elements are StructureTag entries with both flags
        /// true.
        /// </summary>
        public const String TextExecuteMacroStart = "<text:execute-macro";
        public const String TextExecuteMacroEnd = "</text:execute-macro>";
        public const String OfficeEventListenersStart = "<office:event-listeners";
        public const String OfficeEventListenersEnd = "</office:event-listeners>";
        /// <summary>
        /// A single event-listener element with no end constant.
        /// </summary>
        public const String ScriptEventListener = "<script:event-listener";
        /// <summary>
        /// These constants are named DrawG, but the initializer stores them in the
        /// Tags.DrawGroupStart and Tags.DrawGroupEnd slots. Searching for one name will not find
        /// the other.
        /// </summary>
        public const String DrawGStart = "<draw:g";
        public const String DrawGEnd = "</draw:g>";
        public const String DrawRectStart = "<draw:rect";
        public const String DrawRectEnd = "</draw:rect>";
        public const String DrawEllipseStart = "<draw:ellipse";
        public const String DrawEllipseEnd = "</draw:ellipse>";
        public const String DrawPathStart = "<draw:path";
        public const String DrawPathEnd = "</draw:path>";
        public const String DrawLineStart = "<draw:line";
        public const String DrawLineEnd = "</draw:line>";
        public const String DrawPolylineStart = "<draw:polyline";
        public const String DrawPolylineEnd = "</draw:polyline>";
        public const String DrawConnectorStart = "<draw:connector";
        public const String DrawConnectorEnd = "</draw:connector>";
        /// <summary>
        /// Custom shapes, enhanced geometry, equations and handles are StructureTag entries with
        /// both flags true.
        /// </summary>
        public const String DrawCustomShapeStart = "<draw:custom-shape";
        public const String DrawCustomShapeEnd = "</draw:custom-shape>";
        public const String DrawEnhancedGeometryStart = "<draw:enhanced-geometry";
        public const String DrawEnhancedGeometryEnd = "</draw:enhanced-geometry>";
        public const String DrawCaptionStart = "<draw:caption";
        public const String DrawCaptionEnd = "</draw:caption>";
        public const String DrawEquationStart = "<draw:equation";
        public const String DrawEquationEnd = "</draw:equation>";
        public const String DrawHandleStart = "<draw:handle";
        public const String DrawHandleEnd = "</draw:handle>";
        /// <summary>
        /// "&lt;text:alphabetical-index" is a prefix of its source, entry-template and mark
        /// constants. All of these resolve to different Tags values only through exact keys.
        /// </summary>
        public const String TextAlphabeticalIndexStart = "<text:alphabetical-index";
        public const String TextAlphabeticalIndexEnd = "</text:alphabetical-index>";
        public const String TextAlphabeticalIndexSourceStart = "<text:alphabetical-index-source";
        public const String TextAlphabeticalIndexSourceEnd = "</text:alphabetical-index-source>";
        public const String TextIndexTitleTemplateStart = "<text:index-title-template";
        public const String TextIndexTitleTemplateEnd = "</text:index-title-template>";
        public const String TextAlphabeticalIndexEntryTemplateStart = "<text:alphabetical-index-entry-template";
        public const String TextAlphabeticalIndexEntryTemplateEnd = "</text:alphabetical-index-entry-template>";
        /// <summary>
        /// The index entry text, tab stop and page number elements have no end constant and are
        /// StructureTag entries.
        /// </summary>
        public const String TextIndexEntryText = "<text:index-entry-text";
        public const String TextIndexEntryTabStop = "<text:index-entry-tab-stop";
        public const String TextIndexEntryPageNumber = "<text:index-entry-page-number";
        public const String TextIndexBodyStart = "<text:index-body";
        public const String TextIndexBodyEnd = "</text:index-body>";
        public const String TextIndexTitleStart = "<text:index-title";
        public const String TextIndexTitleEnd = "</text:index-title>";
        /// <summary>
        /// "&lt;text:alphabetical-index-mark" is itself a prefix of its "-start" and "-end" forms.
        /// The bare mark is an InLineTag; the other two are a TagPairStart and a TagPairEnd.
        /// </summary>
        public const String TextAlphabeticalIndexMark = "<text:alphabetical-index-mark";
        public const String TextAlphabeticalIndexMarkStart = "<text:alphabetical-index-mark-start";
        public const String TextAlphabeticalIndexMarkEnd = "<text:alphabetical-index-mark-end";
        public const String TextUserIndexMarkStart = "<text:user-index-mark-start";
        public const String TextUserIndexMarkEnd = "<text:user-index-mark-end";
        public const String TextUserIndexMark = "<text:user-index-mark";
        /// <summary>
        /// "&lt;text:user-index" is a prefix of the user-index mark, source and entry-template
        /// constants around it.
        /// </summary>
        public const String TextUserIndexStart = "<text:user-index";
        public const String TextUserIndexEnd = "</text:user-index>";
        public const String TextUserIndexSourceStart = "<text:user-index-source";
        public const String TextUserIndexSourceEnd = "</text:user-index-source>";
        public const String TextUserIndexEntryTemplateStart = "<text:user-index-entry-template";
        public const String TextUserIndexEntryTemplateEnd = "</text:user-index-entry-template>";
        /// <summary>
        /// "&lt;text:index-source-style" is a prefix of the plural "&lt;text:index-source-styles"
        /// start constant. Both have their own StructureTag slot.
        /// </summary>
        public const String TextIndexSourceStyle = "<text:index-source-style";
        public const String TextIndexSourceStylesStart = "<text:index-source-styles";
        public const String TextIndexSourceStylesEnd = "</text:index-source-styles>";
        /// <summary>
        /// "&lt;text:table-of-content" is also extended by its source and entry-template forms, and
        /// "&lt;text:tab" is a prefix of all three.
        /// </summary>
        public const String TextTableOfContentStart = "<text:table-of-content";
        public const String TextTableOfContentEnd = "</text:table-of-content>";
        public const String TextTableOfContentSourceStart = "<text:table-of-content-source";
        public const String TextTableOfContentSourceEnd = "</text:table-of-content-source>";
        public const String TextTableOfContentEntryTemplateStart = "<text:table-of-content-entry-template";
        public const String TextTableOfContentEntryTemplateEnd = "</text:table-of-content-entry-template>";
        /// <summary>
        /// The table-of-contents mark repeats the bare, start and end pattern of the index marks:
        /// InLineTag, TagPairStart and TagPairEnd.
        /// </summary>
        public const String TextTocMark = "<text:toc-mark";
        public const String TextTocMarkStart = "<text:toc-mark-start";
        public const String TextTocMarkEnd = "<text:toc-mark-end";
        public const String TextTableIndexStart = "<text:table-index";
        public const String TextTableIndexEnd = "</text:table-index>";
        public const String TextIllustrationIndexStart = "<text:illustration-index";
        public const String TextIllustrationIndexEnd = "</text:illustration-index>";
        public const String TextObjectIndexStart = "<text:object-index";
        public const String TextObjectIndexEnd = "</text:object-index>";
        public const String TextObjectIndexSourceStart = "<text:object-index-source";
        public const String TextObjectIndexSourceEnd = "</text:object-index-source>";
        public const String TextObjectIndexEntryTemplateStart = "<text:object-index-entry-template";
        public const String TextObjectIndexEntryTemplateEnd = "</text:object-index-entry-template>";
        public const String TextTableIndexSourceStart = "<text:table-index-source";
        public const String TextTableIndexSourceEnd = "</text:table-index-source>";
        public const String TextTableIndexEntryTemplateStart = "<text:table-index-entry-template";
        public const String TextTableIndexEntryTemplateEnd = "</text:table-index-entry-template>";
        public const String TextIllustrationIndexSourceStart = "<text:illustration-index-source";
        public const String TextIllustrationIndexSourceEnd = "</text:illustration-index-source>";
        public const String TextIllustrationIndexEntryTemplateStart = "<text:illustration-index-entry-template";
        public const String TextIllustrationIndexEntryTemplateEnd = "</text:illustration-index-entry-template>";
        /// <summary>
        /// "&lt;text:bibliography" is a prefix of "&lt;text:bibliography-source",
        /// "&lt;text:bibliography-entry-template" and "&lt;text:bibliography-mark".
        /// </summary>
        public const String TextBibliographyStart = "<text:bibliography";
        public const String TextBibliographyEnd = "</text:bibliography>";
        public const String TextBibliographySourceStart = "<text:bibliography-source";
        public const String TextBibliographySourceEnd = "</text:bibliography-source>";
        public const String TextBibliographyEntryTemplateStart = "<text:bibliography-entry-template";
        public const String TextBibliographyEntryTemplateEnd = "</text:bibliography-entry-template>";
        public const String TextIndexEntryBibliographyStart = "<text:index-entry-bibliography";
        public const String TextIndexEntryBibliographyEnd = "</text:index-entry-bibliography>";
        /// <summary>
        /// The bibliography mark start and end are both registered as InLineTag, not as a
        /// TagPairStart and TagPairEnd like the other marks.
        /// </summary>
        public const String TextBibliographyMarkStart = "<text:bibliography-mark";
        public const String TextBibliographyMarkEnd = "</text:bibliography-mark>";
        public const String TextIndexEntrySpanStart = "<text:index-entry-span";
        public const String TextIndexEntrySpanEnd = "</text:index-entry-span>";
        /// <summary>
        /// Unlike the other start constants, this one includes the closing '&gt;'. It matches only
        /// an opening tag written with no attributes.
        /// </summary>
        public const String FontDeclarationStart = "<office:font-face-decls>";
        public const String FontDeclarationEnd = "</office:font-face-decls>";
        /// <summary>
        /// A single font-face element, registered with both flags false like the surrounding font
        /// declaration bounds.
        /// </summary>
        public const String FontFace = "<style:font-face";
        /// <summary>
        /// Default styles are StructureTag entries with both flags false, matching the other style
        /// definitions.
        /// </summary>
        public const String DefaultStyleStart = "<style:default-style";
        public const String DefaultStyleEnd = "</style:default-style>";
        /// <summary>
        /// The form control constants have no end constants. Each becomes a StructureTag entry with
        /// both flags true, filled in InitializeIndexes.
        /// </summary>
        public const String FormButtonStart = "<form:button";
        /// <summary>
        /// Script elements are InLineTag entries for both start and end.
        /// </summary>
        public const String TextScriptStart = "<text:script";
        public const String TextScriptEnd = "</text:script>";
        public const String FormRadioStart = "<form:radio";
        public const String FormFixedTextStart = "<form:fixed-text";
        public const String FormColumnStart = "<form:column";
        public const String FormFrameStart = "<form:frame";
        public const String FormCheckBoxStart = "<form:checkbox";
        public const String FormComboBoxStart = "<form:combobox";
        public const String FormFileStart = "<form:file";
        public const String FormPropertyStart = "<form:property";
        /// <summary>
        /// Verbatim strings, but they contain no backslashes, so the '@' changes nothing. The
        /// underscore names mean these keys match only this exact text, not a standard namespaced
        /// element.
        /// </summary>
        public const String EmbeddedFileStart = @"<embedded_file_start>";
        public const String EmbeddedFileEnd = @"<embedded_file_end>";
        /// <summary>
        /// No initializer here fills a slot with this constant, so it is not a FullDictionary key
        /// as built here.
        /// </summary>
        public const String ManifestFileEntry = "<manifest:file-entry";
        public const String StyleTableProperties = "<style:table-properties";
        /// <summary>
        /// The forward and backward continuation notice pairs are StructureTag entries with both
        /// flags true.
        /// </summary>
        public const String FootnoteContinuationNoticeForwardStart = "<text:footnote-continuation-notice-forward";
        public const String FootnoteContinuationNoticeForwardEnd = "</text:footnote-continuation-notice-forward>";
        public const String FootnoteContinuationNoticeBackwardStart = "<text:footnote-continuation-notice-backward";
        public const String FootnoteContinuationNoticeBackwardEnd = "</text:footnote-continuation-notice-backward>";
        /// <summary>
        /// Notes configuration start and end carry the first flag true and the second false.
        /// </summary>
        public const String TextNotesConfigurationStart = "<text:notes-configuration";
        public const String TextNotesConfigurationEnd = "</text:notes-configuration>";
        /// <summary>
        /// The sheet name pair is registered as a StructureTag with both flags true, unlike the
        /// other "&lt;text:" field tags, which are InLineTag.
        /// </summary>
        public const String TextSheetNameStart = "<text:sheet-name";
        public const String TextSheetNameEnd = "</text:sheet-name>";
        /// <summary>
        /// The chart constants have no end constants and are StructureTag entries with both flags
        /// true.
        /// </summary>
        public const String ChartPlotAreaStart = "<chart:plot-area";
        public const String ChartCategoriesStart = "<chart:categories";
        public const String ChartSeries = "<chart:series";
        public const String ChartChartStart = "<chart:chart";

        //base attributes
        public const String TextStyleName = "text:style-name";
        public const String StyleParentStyleName = "style:parent-style-name";
        /// <summary>
        /// The only attribute constant that ends with '='. It matches the attribute name together
        /// with its equals sign.
        /// </summary>
        public const String TextStyleNameEquals = "text:style-name=";
        public const String StyleFamily = "style:family";
        public const String XlinkHref = "xlink:href";
        /// <summary>
        /// LinkName and OfficeName hold the same text, "office:name", so either one compares equal
        /// to the same attribute.
        /// </summary>
        public const String LinkName = "office:name";
        public const String TextAnchorType= "text:anchor-type";
        /// <summary>
        /// HiddenValue and TextStringValue both hold "text:string-value", which is also the stem of
        /// the if-true and if-false names.
        /// </summary>
        public const String ValueIfTrue = "text:string-value-if-true";
        public const String ValueIfFalse = "text:string-value-if-false";
        public const String HiddenValue = "text:string-value";
        public const String TextIsHidden = "text:is-hidden";
        public const String NoteClass = "text:note-class";
        /// <summary>
        /// Also supplies the text of TextLabelStart and TextLabelEnd above. A change here changes
        /// those two tag keys as well.
        /// </summary>
        public const String TextLabel = "text:label";
        public const String TextId = "text:id";
        public const String DrawName= "draw:name";
        public const String TextName = "text:name";
        public const String RefName = "text:ref-name";
        public const String ReferenceFormat = "text:reference-format";
        public const String SectionName = "text:section-name";
        public const String Protected = "text:protected";
        public const String Display = "text:display";
        public const String TextMainEntry = "text:main-entry";
        /// <summary>
        /// The two key attributes differ only in their final digit, "text:key1" and "text:key2".
        /// </summary>
        public const String TextKeyFirst = "text:key1";
        public const String TextKeySecond = "text:key2";
        public const String TextIndexName = "text:index-name";
        public const String TextOutlineLevel = "text:outline-level";
        public const String TextStringValue = "text:string-value";
        public const String MetaName = "meta:name";
        public const String MetaValueType = "meta:value-type";
        public const String OfficeName = "office:name";
        public const String DrawControlAttribute = "draw:control";
        public const String FormLabelAttribute = "form:label";
        public const String FormDefaultTextAttribute = "form:current-value";
        public const String OfficeStringValueAttribute = "office:string-value";
        public const String FormPropertyNameAttribute = "form:property-name";
        public const String StyleDisplayNameAttribute = "style:display-name";
        public const String TableNameAttribute = "table:name";
        public const String TableFormulaAttributeName = "table:formula";
        /// <summary>
        /// Unlike the other constants in this group, this is an attribute value ("as-char"), not an
        /// attribute name.
        /// </summary>
        public const String InlineAnchor = "as-char";

        // main ways
        public static readonly Dictionary<string, Tags> FullDictionary;
        public static readonly Dictionary<string, Tags> HyperlinkDictionary;

        /// <summary>
        /// Order matters here: TagProperties must be fully populated before the dictionary is built
        /// from it.
        /// </summary>
        static TagDirectory()
        {
            // Allocates and fills every slot, including those set by the three helper initializers
            // it calls at its end.
            InitilizeTagProperties();

            // Counts the entries as ToDictionary visits them. Because the array is enumerated in
            // order and the value selector runs once per element, i always equals the current
            // entry's index.
            int i = 0;
            // Any empty array slot makes e.Name throw a NullReferenceException, and two entries
            // with the same Name make ToDictionary throw an ArgumentException. Either failure
            // surfaces as a TypeInitializationException.
            FullDictionary = TagProperties.ToDictionary(e => { return e.Name; }, e => { return (Tags) (i++); });
        }

        /// <summary>
        /// Indexed by the integer value of a Tags member. If code reassigns this array after type
        /// initialization, Type and the Is... methods read the new array, but FullDictionary keeps
        /// the mapping built from the old one.
        /// </summary>
        internal static TagProperties[] TagProperties { get; set; }

        /// <summary>
        /// Reads the slot at the tag's integer value. A Tags value cast from an integer outside 0
        /// to length-1 throws IndexOutOfRangeException. For example, Type(Tags.TextSpanStart)
        /// returns TagType.TagPairStart from its entry.
        /// </summary>
        public static TagType Type(Tags tag)
        {
            return TagProperties[(int) tag].TagType;
        }

        /// <summary>
        /// Reads the same slot as Type and returns its NeedTreating flag, with the same
        /// out-of-range behaviour.
        /// </summary>
        public static Boolean IsNeedTreating(Tags tag)
        {
            return TagProperties[(int) tag].NeedTreating;
        }

        /// <summary>
        /// Same slot lookup as above, returning the NeedStoring flag.
        /// </summary>
        public static Boolean IsNeedStoring(Tags tag)
        {
            return TagProperties[(int)tag].NeedStoring;
        }

        /// <summary>
        /// A fixed test that needs no table: it returns true for exactly three tags, the starts of
        /// office body, office master styles and office meta. Every other value, including None,
        /// returns false.
        /// </summary>
        public static Boolean IsContentBodyStartTag(Tags tag)
        {
            return (tag == Tags.BodyStart || tag == Tags.OfficeMasterStylesStart || tag == Tags.MetaStart);
        }

        /// <summary>
        /// Mirrors IsContentBodyStartTag for the three matching end tags, so each start it accepts
        /// has a counterpart here.
        /// </summary>
        public static Boolean IsContentBodyEndTag(Tags tag)
        {
            return (tag == Tags.BodyEnd || tag == Tags.OfficeMasterStylesEnd || tag == Tags.MetaEnd);
        }

        /// <summary>
        /// Sets one entry per Tags member and then hands the remaining groups to three helpers. The
        /// first Boolean argument of each entry is called the first flag in these comments, the
        /// second the second flag.
        /// </summary>
        private static void InitilizeTagProperties()
        {
            // The array size is the number of enum names. Every (int)Tags.X used below must
            // therefore fall below that count, which holds when the members are numbered
            // consecutively from zero. A slot that no initializer fills stays null and makes the
            // dictionary build throw.
            TagProperties = new TagProperties[(typeof(Tags)).GetEnumNames().Length];
            // None gets the first flag true and the second false, while Unknown below gets both
            // false. The two defaults are therefore not interchangeable.
            TagProperties[(int)Tags.None] = new TagProperties(None, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.Unknown] = new TagProperties(Unknown, TagType.StructureTag, false, false);
            // Paragraph bounds are StructureTag entries with both flags true, like headings.
            TagProperties[(int)Tags.ParagraphStart] = new TagProperties(ParagraphStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ParagraphEnd] = new TagProperties(ParagraphEnd, TagType.StructureTag, true, true);
            // Span start and end are the TagPairStart and TagPairEnd entries for inline formatting
            // runs.
            TagProperties[(int)Tags.TextSpanStart] = new TagProperties(TextSpanStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.TextSpanEnd] = new TagProperties(TextSpanEnd, TagType.TagPairEnd, true, true);
            // From here, all style-related entries get both flags false.
            TagProperties[(int)Tags.StyleStart] = new TagProperties(StyleStart, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.StyleEnd] = new TagProperties(StyleEnd, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.OfficeAutomaticStylesStart] = new TagProperties(OfficeAutomaticStylesStart, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.OfficeAutomaticStylesEnd] = new TagProperties(OfficeAutomaticStylesEnd, TagType.StructureTag, false, false);
            // Spaces, tabs and line breaks are single InLineTag elements with both flags true.
            TagProperties[(int)Tags.MultiplySpaces] = new TagProperties(MultyplySpaces, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.Tab] = new TagProperties(Tab, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.LineBreak] = new TagProperties(LineBreak, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.HeadingStart] = new TagProperties(HeadingStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.HeadingEnd] = new TagProperties(HeadingEnd, TagType.StructureTag, true, true);
            // The hyperlink is registered as a pair, like the span.
            TagProperties[(int)Tags.HyperlinkStart] = new TagProperties(HyperlinkStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.HyperlinkEnd] = new TagProperties(HyperlinkEnd, TagType.TagPairEnd, true, true);
            TagProperties[(int)Tags.ListStart] = new TagProperties(ListStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ListEnd] = new TagProperties(ListEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ListItemStart] = new TagProperties(ListItemStart, TagType.StructureTag, true, true);
            // The only list entry whose second flag is false. Every other list, list-item and
            // list-header bound has both flags true.
            TagProperties[(int)Tags.ListItemEnd] = new TagProperties(ListItemEnd, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.ListHeaderStart] = new TagProperties(ListHeaderStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ListHeaderEnd] = new TagProperties(ListHeaderEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableStart] = new TagProperties(TableStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableEnd] = new TagProperties(TableEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableRowStart] = new TagProperties(TableRowStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableRowEnd] = new TagProperties(TableRowEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableRowGroupStart] = new TagProperties(TableRowGroupStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableRowGroupEnd] = new TagProperties(TableRowGroupEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableCellStart] = new TagProperties(TableCellStart, TagType.StructureTag, true, true);
            // Gets its own slot with the same type and flags as TableCellStart, so both resolve to
            // table cells that are handled the same way.
            TagProperties[(int)Tags.TableCellCompressedStart] = new TagProperties(TableCellCompressedStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableCellEnd] = new TagProperties(TableCellEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableCellCovered] = new TagProperties(TableCellCovered, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableColumn] = new TagProperties(TableColumn, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableHeaderRowsStart] = new TagProperties(TableHeaderRowsStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TableHeaderRowsEnd] = new TagProperties(TableHeaderRowsEnd, TagType.StructureTag, true, true);
            // The underscore table-name markers have the first flag true and the second false.
            TagProperties[(int)Tags.TableNameStart] = new TagProperties(TableNameStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.TableNameEnd] = new TagProperties(TableNameEnd, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.TableScenario] = new TagProperties(TableScenario, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.HeaderStart] = new TagProperties(HeaderStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.HeaderEnd] = new TagProperties(HeaderEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FooterStart] = new TagProperties(FooterStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FooterEnd] = new TagProperties(FooterEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.HeaderLeftStart] = new TagProperties(HeaderLeftStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.HeaderLeftEnd] = new TagProperties(HeaderLeftEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FooterLeftStart] = new TagProperties(FooterLeftStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FooterLeftEnd] = new TagProperties(FooterLeftEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.OfficeMasterStylesStart] = new TagProperties(OfficeMasterStylesStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.OfficeMasterStylesEnd] = new TagProperties(OfficeMasterStylesEnd, TagType.StructureTag, true, true);
            // The svg description and title pairs are StructureTag entries.
            TagProperties[(int)Tags.SvgDescriptionStart] = new TagProperties(SvgDescriptionStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.SvgDescriptionEnd] = new TagProperties(SvgDescriptionEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.SvgTitleStart] = new TagProperties(SvgTitleStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.SvgTitleEnd] = new TagProperties(SvgTitleEnd, TagType.StructureTag, true, true);
            // Both the start and the end of a sequence are InLineTag, not a pair.
            TagProperties[(int)Tags.TextSequenceStart] = new TagProperties(TextSequenceStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSequenceEnd] = new TagProperties(TextSequenceEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.ConditionalTextStart] = new TagProperties(ConditionalTextStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.ConditionalTextEnd] = new TagProperties(ConditionalTextEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.HiddenTextStart] = new TagProperties(HiddenTextStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.HiddenTextEnd] = new TagProperties(HiddenTextEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.HiddenParagraph] = new TagProperties(HiddenParagraph, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.NoteStart] = new TagProperties(NoteStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.NoteEnd] = new TagProperties(NoteEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.OfficeoooAnnotationStart] = new TagProperties(OfficeoooAnnotationStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.OfficeoooAnnotationEnd] = new TagProperties(OfficeoooAnnotationEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcCreator] = new TagProperties(DcCreator, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcCreatorEnd] = new TagProperties(DcCreatorEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcDate] = new TagProperties(DcDate, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcDateEnd] = new TagProperties(DcDateEnd, TagType.StructureTag, true, true);
            // Footnotes have both flags true, but their citation and body parts below do not.
            TagProperties[(int)Tags.FootNoteStart] = new TagProperties(FootNoteStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FootNoteEnd] = new TagProperties(FootNoteEnd, TagType.StructureTag, true, true);
            // The citation start is true and false; its end is false for both flags.
            TagProperties[(int)Tags.CitationStart] = new TagProperties(CitationStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.CitationEnd] = new TagProperties(CitationEnd,TagType.StructureTag, false, false);
            // Both bounds of the note body carry the first flag true and the second false.
            TagProperties[(int)Tags.NoteBodyStart] = new TagProperties(NoteBodyStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.NoteBodyEnd] = new TagProperties(NoteBodyEnd, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.TextExecuteMacroStart] = new TagProperties(TextExecuteMacroStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextExecuteMacroEnd] = new TagProperties(TextExecuteMacroEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.OfficeEventListenersStart] = new TagProperties(OfficeEventListenersStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.OfficeEventListenersEnd] = new TagProperties(OfficeEventListenersEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ScriptEventListener] = new TagProperties(ScriptEventListener, TagType.StructureTag, true, true);
            // Images, image maps and draw anchors are StructureTag entries with both flags true.
            TagProperties[(int)Tags.DrawImage] = new TagProperties(DrawImage, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawImageMapStart] = new TagProperties(DrawImageMapStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawImageMapEnd] = new TagProperties(DrawImageMapEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawAStart] = new TagProperties(DrawAStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawAEnd] = new TagProperties(DrawAEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawFrameStart] = new TagProperties(DrawFrameStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawFrameEnd] = new TagProperties(DrawFrameEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawFloatingFrameStart] = new TagProperties(DrawFloatingFrameStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawTextBoxStart] = new TagProperties(DrawTextBoxStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawTextBoxEnd] = new TagProperties(DrawTextBoxEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawObjectOle] = new TagProperties(DrawObjectOle, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawObject] = new TagProperties(DrawObject, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPluginStart] = new TagProperties(DrawPluginStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPluginEnd] = new TagProperties(DrawPluginEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawParamStart] = new TagProperties(DrawParamStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawParamEnd] = new TagProperties(DrawParamEnd, TagType.StructureTag, true, true);
            // DrawGStart and DrawGEnd fill the slots named DrawGroupStart and DrawGroupEnd.
            TagProperties[(int)Tags.DrawGroupStart] = new TagProperties(DrawGStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawGroupEnd] = new TagProperties(DrawGEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawRectStart] = new TagProperties(DrawRectStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawRectEnd] = new TagProperties(DrawRectEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawEllipseStart] = new TagProperties(DrawEllipseStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawEllipseEnd] = new TagProperties(DrawEllipseEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPathStart] = new TagProperties(DrawPathStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPathEnd] = new TagProperties(DrawPathEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawLineStart] = new TagProperties(DrawLineStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawLineEnd] = new TagProperties(DrawLineEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPolylineStart] = new TagProperties(DrawPolylineStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPolylineEnd] = new TagProperties(DrawPolylineEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawConnectorStart] = new TagProperties(DrawConnectorStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawConnectorEnd] = new TagProperties(DrawConnectorEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawCustomShapeStart] = new TagProperties(DrawCustomShapeStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawCustomShapeEnd] = new TagProperties(DrawCustomShapeEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawEnhancedGeometryStart] = new TagProperties(DrawEnhancedGeometryStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawEnhancedGeometryEnd] = new TagProperties(DrawEnhancedGeometryEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawCaptionStart] = new TagProperties(DrawCaptionStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawCaptionEnd] = new TagProperties(DrawCaptionEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawEquationStart] = new TagProperties(DrawEquationStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawEquationEnd] = new TagProperties(DrawEquationEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawHandleStart] = new TagProperties(DrawHandleStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawHandleEnd] = new TagProperties(DrawHandleEnd, TagType.StructureTag, true, true);
            // The reference mark trio: a bare InLineTag plus a TagPairStart and TagPairEnd, each
            // with both flags true.
            TagProperties[(int)Tags.ReferenceMark] = new TagProperties(ReferenceMark, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.ReferenceMarkStart] = new TagProperties(ReferenceMarkStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.ReferenceMarkEnd] = new TagProperties(ReferenceMarkEnd, TagType.TagPairEnd, true, true);
            // Reference, bookmark, note and sequence references below all have the first flag true
            // and the second false.
            TagProperties[(int)Tags.ReferenceRefStart] = new TagProperties(ReferenceRefStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.ReferenceRefEnd] = new TagProperties(ReferenceRefEnd, TagType.StructureTag, true, false);
            // The bookmark trio follows the same pattern as the reference mark.
            TagProperties[(int)Tags.Bookmark] = new TagProperties(Bookmark, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.BookmarkStart] = new TagProperties(BookmarkStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.BookmarkEnd] = new TagProperties(BookmarkEnd, TagType.TagPairEnd, true, true);
            TagProperties[(int)Tags.BookmarkRefStart] = new TagProperties(BookmarkRefStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.BookmarkRefEnd] = new TagProperties(BookmarkRefEnd, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.NoteRefStart] = new TagProperties(NoteRefStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.NoteRefEnd] = new TagProperties(NoteRefEnd, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.SequenceRefStart] = new TagProperties(SequenceRefStart, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.SequenceRefEnd] = new TagProperties(SequenceRefEnd, TagType.StructureTag, true, false);
            // Sections have both flags true; their source and DDE source have the second flag
            // false.
            TagProperties[(int)Tags.SectionStart] = new TagProperties(SectionStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.SectionEnd] = new TagProperties(SectionEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.SectionSource] = new TagProperties(SectionSource, TagType.StructureTag, true, false);
            TagProperties[(int)Tags.DDESource] = new TagProperties(DDESource, TagType.StructureTag, true, false);
            // The false, true combination of flags appears nowhere else in the table.
            TagProperties[(int)Tags.HiddenSection] = new TagProperties(HiddenSection, TagType.StructureTag, false, true);
            // These body and meta bounds, with the master styles above, are the tags tested by
            // IsContentBodyStartTag and IsContentBodyEndTag.
            TagProperties[(int)Tags.BodyStart] = new TagProperties(BodyStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.BodyEnd] = new TagProperties(BodyEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.MetaStart] = new TagProperties(MetaStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.MetaEnd] = new TagProperties(MetaEnd, TagType.StructureTag, true, true);
            // Font declarations, font faces, default styles and the three property elements get
            // both flags false.
            TagProperties[(int)Tags.FontDeclarationStart] = new TagProperties(FontDeclarationStart, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.FontDeclarationEnd] = new TagProperties(FontDeclarationEnd, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.FontFace] = new TagProperties(FontFace, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.DefaultStyleStart] = new TagProperties(DefaultStyleStart, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.DefaultStyleEnd] = new TagProperties(DefaultStyleEnd, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.StyleTextProperties] = new TagProperties(StyleTextProperties, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.StyleParagraphProperties] = new TagProperties(StyleParagraphProperties, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.StyleTableProperties] = new TagProperties(StyleTableProperties, TagType.StructureTag, false, false);
            // The form control and script pairs are InLineTag for both start and end.
            TagProperties[(int)Tags.DrawControlStart] = new TagProperties(DrawControlStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.DrawControlEnd] = new TagProperties(DrawControlEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextScriptStart] = new TagProperties(TextScriptStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextScriptEnd] = new TagProperties(TextScriptEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.DrawPageStart] = new TagProperties(DrawPageStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DrawPageEnd] = new TagProperties(DrawPageEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.StyleMasterPageStart] = new TagProperties(StyleMasterPageStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.StyleMasterPageEnd] = new TagProperties(StyleMasterPageEnd, TagType.StructureTag, true, true);
            // The underscore embedded-file markers are StructureTag entries with both flags true.
            TagProperties[(int)Tags.EmbeddedFileStart] = new TagProperties(EmbeddedFileStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.EmbeddedFileEnd] = new TagProperties(EmbeddedFileEnd, TagType.StructureTag, true, true);
            // Continuation notices are StructureTag entries with both flags true. They are split
            // over two lines only for width.
            TagProperties[(int)Tags.FootnoteContinuationNoticeForwardStart] = new TagProperties(FootnoteContinuationNoticeForwardStart,
                                                                                            TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FootnoteContinuationNoticeForwardEnd] = new TagProperties(FootnoteContinuationNoticeForwardEnd,
                                                                                            TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FootnoteContinuationNoticeBackwardStart] = new TagProperties(FootnoteContinuationNoticeBackwardStart,
                                                                                            TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FootnoteContinuationNoticeBackwardEnd] = new TagProperties(FootnoteContinuationNoticeBackwardEnd,
                                                                                            TagType.StructureTag, true, true);
            // Notes configuration start and end have the second flag false.
            TagProperties[(int)Tags.TextNotesConfigurationStart] = new TagProperties(TextNotesConfigurationStart, 
                                                                                            TagType.StructureTag, true, false);
            TagProperties[(int)Tags.TextNotesConfigurationEnd] = new TagProperties(TextNotesConfigurationEnd, 
                                                                                            TagType.StructureTag, true, false);
            // The sheet name and chart entries are StructureTag entries with both flags true.
            TagProperties[(int)Tags.TextSheetNameStart] = new TagProperties(TextSheetNameStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextSheetNameEnd] = new TagProperties(TextSheetNameEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ChartPlotAreaStart] = new TagProperties(ChartPlotAreaStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ChartCategoriesStart] = new TagProperties(ChartCategoriesStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ChartSeries] = new TagProperties(ChartSeries, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.ChartChartStart] = new TagProperties(ChartChartStart, TagType.StructureTag, true, true);

            // These run after the array is allocated and only write further slots. If a slot were
            // assigned twice, the later helper's entry would replace the earlier one.
            InitializeIndexes();
            InitializeTrackChangesValiarbles();
            InitializeFieldsAndVariables();
        }

        /// <summary>
        /// Fills the index, table-of-contents and bibliography entries, and also the form control
        /// entries.
        /// </summary>
        private static void InitializeIndexes()
        {
            // Index containers, sources, templates and bodies are StructureTag entries with both
            // flags true.
            TagProperties[(int)Tags.TextAlphabeticalIndexStart] = new TagProperties(TextAlphabeticalIndexStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexEnd] = new TagProperties(TextAlphabeticalIndexEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexSourceStart] = new TagProperties(TextAlphabeticalIndexSourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexSourceEnd] = new TagProperties(TextAlphabeticalIndexSourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexTitleTemplateStart] = new TagProperties(TextIndexTitleTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexTitleTemplateEnd] = new TagProperties(TextIndexTitleTemplateEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexEntryTemplateStart] = new TagProperties(TextAlphabeticalIndexEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexEntryTemplateEnd] = new TagProperties(TextAlphabeticalIndexEntryTemplateEnd, TagType.StructureTag, true, true);
            // Entry text, tab stop and page number are single StructureTag elements.
            TagProperties[(int)Tags.TextIndexEntryText] = new TagProperties(TextIndexEntryText, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexEntryTabStop] = new TagProperties(TextIndexEntryTabStop, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexEntryPageNumber] = new TagProperties(TextIndexEntryPageNumber, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexBodyStart] = new TagProperties(TextIndexBodyStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexBodyEnd] = new TagProperties(TextIndexBodyEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexTitleStart] = new TagProperties(TextIndexTitleStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexTitleEnd] = new TagProperties(TextIndexTitleEnd, TagType.StructureTag, true, true);
            // The alphabetical-index mark trio: an InLineTag plus a TagPairStart and TagPairEnd.
            TagProperties[(int)Tags.TextAlphabeticalIndexMark] = new TagProperties(TextAlphabeticalIndexMark, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexMarkStart] = new TagProperties(TextAlphabeticalIndexMarkStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.TextAlphabeticalIndexMarkEnd] = new TagProperties(TextAlphabeticalIndexMarkEnd, TagType.TagPairEnd, true, true);
            TagProperties[(int)Tags.TextUserIndexStart] = new TagProperties(TextUserIndexStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextUserIndexEnd] = new TagProperties(TextUserIndexEnd, TagType.StructureTag, true, true);
            // The user-index mark uses the same InLineTag, TagPairStart and TagPairEnd split.
            TagProperties[(int)Tags.TextUserIndexMark] = new TagProperties(TextUserIndexMark, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextUserIndexMarkStart] = new TagProperties(TextUserIndexMarkStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.TextUserIndexMarkEnd] = new TagProperties(TextUserIndexMarkEnd, TagType.TagPairEnd, true, true);
            TagProperties[(int)Tags.TextUserIndexSourceStart] = new TagProperties(TextUserIndexSourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextUserIndexSourceEnd] = new TagProperties(TextUserIndexSourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextUserIndexEntryTemplateStart] = new TagProperties(TextUserIndexEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextUserIndexEntryTemplateEnd] = new TagProperties(TextUserIndexEntryTemplateEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexSourceStyle] = new TagProperties(TextIndexSourceStyle, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexSourceStylesStart] = new TagProperties(TextIndexSourceStylesStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexSourceStylesEnd] = new TagProperties(TextIndexSourceStylesEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableOfContentStart] = new TagProperties(TextTableOfContentStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableOfContentEnd] = new TagProperties(TextTableOfContentEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableOfContentSourceStart] = new TagProperties(TextTableOfContentSourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableOfContentSourceEnd] = new TagProperties(TextTableOfContentSourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableOfContentEntryTemplateStart] = new TagProperties(TextTableOfContentEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableOfContentEntryTemplateEnd] = new TagProperties(TextTableOfContentEntryTemplateEnd, TagType.StructureTag, true, true);
            // The table-of-contents mark uses the same split as the index marks.
            TagProperties[(int)Tags.TextTocMark] = new TagProperties(TextTocMark, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTocMarkStart] = new TagProperties(TextTocMarkStart, TagType.TagPairStart, true, true);
            TagProperties[(int)Tags.TextTocMarkEnd] = new TagProperties(TextTocMarkEnd, TagType.TagPairEnd, true, true);
            TagProperties[(int)Tags.TextTableIndexStart] = new TagProperties(TextTableIndexStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableIndexEnd] = new TagProperties(TextTableIndexEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIllustrationIndexStart] = new TagProperties(TextIllustrationIndexStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIllustrationIndexEnd] = new TagProperties(TextIllustrationIndexEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextObjectIndexStart] = new TagProperties(TextObjectIndexStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextObjectIndexEnd] = new TagProperties(TextObjectIndexEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextBibliographyStart] = new TagProperties(TextBibliographyStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextBibliographyEnd] = new TagProperties(TextBibliographyEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextBibliographySourceStart] = new TagProperties(TextBibliographySourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextBibliographySourceEnd] = new TagProperties(TextBibliographySourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextBibliographyEntryTemplateStart] = new TagProperties(TextBibliographyEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextBibliographyEntryTemplateEnd] = new TagProperties(TextBibliographyEntryTemplateEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexEntryBibliographyStart] = new TagProperties(TextIndexEntryBibliographyStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexEntryBibliographyEnd] = new TagProperties(TextIndexEntryBibliographyEnd, TagType.StructureTag, true, true);
            // Unlike the other marks, both bibliography mark bounds are InLineTag.
            TagProperties[(int)Tags.TextBibliographyMarkStart] = new TagProperties(TextBibliographyMarkStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextBibliographyMarkEnd] = new TagProperties(TextBibliographyMarkEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextIndexEntrySpanStart] = new TagProperties(TextIndexEntrySpanStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIndexEntrySpanEnd] = new TagProperties(TextIndexEntrySpanEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextObjectIndexSourceStart] = new TagProperties(TextObjectIndexSourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextObjectIndexSourceEnd] = new TagProperties(TextObjectIndexSourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextObjectIndexEntryTemplateStart] = new TagProperties(TextObjectIndexEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextObjectIndexEntryTemplateEnd] = new TagProperties(TextObjectIndexEntryTemplateEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIllustrationIndexSourceStart] = new TagProperties(TextIllustrationIndexSourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIllustrationIndexSourceEnd] = new TagProperties(TextIllustrationIndexSourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIllustrationIndexEntryTemplateStart] = new TagProperties(TextIllustrationIndexEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextIllustrationIndexEntryTemplateEnd] = new TagProperties(TextIllustrationIndexEntryTemplateEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableIndexSourceStart] = new TagProperties(TextTableIndexSourceStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableIndexSourceEnd] = new TagProperties(TextTableIndexSourceEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableIndexEntryTemplateStart] = new TagProperties(TextTableIndexEntryTemplateStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextTableIndexEntryTemplateEnd] = new TagProperties(TextTableIndexEntryTemplateEnd, TagType.StructureTag, true, true);
            // Each form control start becomes a StructureTag with both flags true; none has an end
            // entry.
            TagProperties[(int)Tags.FormButtonStart] = new TagProperties(FormButtonStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormCheckBoxStart] = new TagProperties(FormCheckBoxStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormComboBoxStart] = new TagProperties(FormComboBoxStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormFileStart] = new TagProperties(FormFileStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormPropertyStart] = new TagProperties(FormPropertyStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormColumnStart] = new TagProperties(FormColumnStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormFixedTextStart] = new TagProperties(FormFixedTextStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormFrameStart] = new TagProperties(FormFrameStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.FormRadioStart] = new TagProperties(FormRadioStart, TagType.StructureTag, true, true);
        }

        /// <summary>
        /// Fills the five tracked-change entries.
        /// </summary>
        private static void InitializeTrackChangesValiarbles()
        {
            // Every tracked-change entry is a StructureTag with both flags false.
            TagProperties[(int)Tags.TrackedChangesStart] = new TagProperties(TrackedChangesStart, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.TrackedChangesEnd] = new TagProperties(TrackedChangesEnd, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.ChangeText] = new TagProperties(ChangeText, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.ChangeStart] = new TagProperties(ChangeStart, TagType.StructureTag, false, false);
            TagProperties[(int)Tags.ChangeEnd] = new TagProperties(ChangeEnd, TagType.StructureTag, false, false);
        }

        /// <summary>
        /// Fills the field, variable, metadata and Dublin Core entries.
        /// </summary>
        private static void InitializeFieldsAndVariables()
        {
            // Variable, date, time, count and document-info fields are InLineTag pairs with both
            // flags true.
            TagProperties[(int)Tags.TextVariableSetStart] = new TagProperties(TextVariableSetStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextVariableSetEnd] = new TagProperties(TextVariableSetEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextVariableGetStart] = new TagProperties(TextVariableGetStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextVariableGetEnd] = new TagProperties(TextVariableGetEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDateStart] = new TagProperties(TextDateStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDateEnd] = new TagProperties(TextDateEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTimeStart] = new TagProperties(TextTimeStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTimeEnd] = new TagProperties(TextTimeEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageNumberStart] = new TagProperties(TextPageNumberStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageNumberEnd] = new TagProperties(TextPageNumberEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageCountStart] = new TagProperties(TextPageCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageCountEnd] = new TagProperties(TextPageCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextParagraphCountStart] = new TagProperties(TextParagraphCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextParagraphCountEnd] = new TagProperties(TextParagraphCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextWordCountStart] = new TagProperties(TextWordCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextWordCountEnd] = new TagProperties(TextWordCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCharacterCountStart] = new TagProperties(TextCharacterCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCharacterCountEnd] = new TagProperties(TextCharacterCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTableCountStart] = new TagProperties(TextTableCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTableCountEnd] = new TagProperties(TextTableCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextImageCountStart] = new TagProperties(TextImageCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextImageCountEnd] = new TagProperties(TextImageCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextObjectCountStart] = new TagProperties(TextObjectCountStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextObjectCountEnd] = new TagProperties(TextObjectCountEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSubjectStart] = new TagProperties(TextSubjectStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSubjectEnd] = new TagProperties(TextSubjectEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTitleStart] = new TagProperties(TextTitleStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTitleEnd] = new TagProperties(TextTitleEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextInitialCreatorStart] = new TagProperties(TextInitialCreatorStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextInitialCreatorEnd] = new TagProperties(TextInitialCreatorEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextAuthorNameStart] = new TagProperties(TextAuthorNameStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextAuthorNameEnd] = new TagProperties(TextAuthorNameEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextAuthorInitialsStart] = new TagProperties(TextAuthorInitialsStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextAuthorInitialsEnd] = new TagProperties(TextAuthorInitialsEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextChapterStart] = new TagProperties(TextChapterStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextChapterEnd] = new TagProperties(TextChapterEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextFileNameStart] = new TagProperties(TextFileNameStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextFileNameEnd] = new TagProperties(TextFileNameEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderCompanyStart] = new TagProperties(TextSenderCompanyStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderCompanyEnd] = new TagProperties(TextSenderCompanyEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderFirstNameStart] = new TagProperties(TextSenderFirstNameStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderFirstNameEnd] = new TagProperties(TextSenderFirstNameEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderLastNameStart] = new TagProperties(TextSenderLastNameStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderLastNameEnd] = new TagProperties(TextSenderLastNameEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderInitialsStart] = new TagProperties(TextSenderInitialsStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderInitialsEnd] = new TagProperties(TextSenderInitialsEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderStreetStart] = new TagProperties(TextSenderStreetStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderStreetEnd] = new TagProperties(TextSenderStreetEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPostalCodeStart] = new TagProperties(TextSenderPostalCodeStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPostalCodeEnd] = new TagProperties(TextSenderPostalCodeEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderCityStart] = new TagProperties(TextSenderCityStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderCityEnd] = new TagProperties(TextSenderCityEnd, TagType.InLineTag, true, true);
            // Sender country is filled here with the other sender fields, even though its
            // constants are declared among the base tags.
            TagProperties[(int)Tags.TextSenderCountryStart] = new TagProperties(TextSenderCountryStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderCountryEnd] = new TagProperties(TextSenderCountryEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderTitleStart] = new TagProperties(TextSenderTitleStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderTitleEnd] = new TagProperties(TextSenderTitleEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPositionStart] = new TagProperties(TextSenderPositionStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPositionEnd] = new TagProperties(TextSenderPositionEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPhonePrivateStart] = new TagProperties(TextSenderPhonePrivateStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPhonePrivateEnd] = new TagProperties(TextSenderPhonePrivateEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPhoneWorkStart] = new TagProperties(TextSenderPhoneWorkStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderPhoneWorkEnd] = new TagProperties(TextSenderPhoneWorkEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderFaxStart] = new TagProperties(TextSenderFaxStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderFaxEnd] = new TagProperties(TextSenderFaxEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderEmailStart] = new TagProperties(TextSenderEmailStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderEmailEnd] = new TagProperties(TextSenderEmailEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderStateOrProvinceStart] = new TagProperties(TextSenderStateOrProvinceStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextSenderStateOrProvinceEnd] = new TagProperties(TextSenderStateOrProvinceEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTemplateNameStart] = new TagProperties(TextTemplateNameStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTemplateNameEnd] = new TagProperties(TextTemplateNameEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDescriptionStart] = new TagProperties(TextDescriptionStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDescriptionEnd] = new TagProperties(TextDescriptionEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCreatorStart] = new TagProperties(TextCreatorStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCreatorEnd] = new TagProperties(TextCreatorEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCreationTimeStart] = new TagProperties(TextCreationTimeStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCreationTimeEnd] = new TagProperties(TextCreationTimeEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCreationDateStart] = new TagProperties(TextCreationDateStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextCreationDateEnd] = new TagProperties(TextCreationDateEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextKeyWordsStart] = new TagProperties(TextKeyWordsStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextKeyWordsEnd] = new TagProperties(TextKeyWordsEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPrintedByStart] = new TagProperties(TextPrintedByStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPrintedByEnd] = new TagProperties(TextPrintedByEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPrintTimeStart] = new TagProperties(TextPrintTimeStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPrintTimeEnd] = new TagProperties(TextPrintTimeEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPrintDateStart] = new TagProperties(TextPrintDateStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPrintDateEnd] = new TagProperties(TextPrintDateEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextModificationTimeStart] = new TagProperties(TextModificationTimeStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextModificationTimeEnd] = new TagProperties(TextModificationTimeEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextModificationDateStart] = new TagProperties(TextModificationDateStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextModificationDateEnd] = new TagProperties(TextModificationDateEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextEditingCyclesStart] = new TagProperties(TextEditingCyclesStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextEditingCyclesEnd] = new TagProperties(TextEditingCyclesEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextEditingDurationStart] = new TagProperties(TextEditingDurationStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextEditingDurationEnd] = new TagProperties(TextEditingDurationEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDDEConnectionStart] = new TagProperties(TextDDEConnectionStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDDEConnectionEnd] = new TagProperties(TextDDEConnectionEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextExpressionStart] = new TagProperties(TextExpressionStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextExpressionEnd] = new TagProperties(TextExpressionEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextVariableInputStart] = new TagProperties(TextVariableInputStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextVariableInputEnd] = new TagProperties(TextVariableInputEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextUserFieldGetStart] = new TagProperties(TextUserFieldGetStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextUserFieldGetEnd] = new TagProperties(TextUserFieldGetEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextUserFieldDeclStart] = new TagProperties(TextUserFieldDeclStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextUserFieldDeclEnd] = new TagProperties(TextUserFieldDeclEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDatabaseNameStart] = new TagProperties(TextDatabaseNameStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDatabaseNameEnd] = new TagProperties(TextDatabaseNameEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDatabaseDisplayStart] = new TagProperties(TextDatabaseDisplayStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDatabaseDisplayEnd] = new TagProperties(TextDatabaseDisplayEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDatabaseRowNumberStart] = new TagProperties(TextDatabaseRowNumberStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDatabaseRowNumberEnd] = new TagProperties(TextDatabaseRowNumberEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDropDownStart] = new TagProperties(TextDropDownStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDropDownEnd] = new TagProperties(TextDropDownEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTextInputStart] = new TagProperties(TextTextInputStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextTextInputEnd] = new TagProperties(TextTextInputEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPlaceHolderStart] = new TagProperties(TextPlaceHolderStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPlaceHolderEnd] = new TagProperties(TextPlaceHolderEnd, TagType.InLineTag, true, true);
            // Label and user-field-input bounds are StructureTag, unlike the InLineTag fields
            // around them.
            TagProperties[(int)Tags.TextLabelStart] = new TagProperties(TextLabelStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextLabelEnd] = new TagProperties(TextLabelEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextUserFieldInputStart] = new TagProperties(TextUserFieldInputStart, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.TextUserFieldInputEnd] = new TagProperties(TextUserFieldInputEnd, TagType.StructureTag, true, true);
            // User-defined, database row-select, database-next and page-variable fields are
            // InLineTag again.
            TagProperties[(int)Tags.TextUserDefinedStart] = new TagProperties(TextUserDefinedStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextUserDefinedEnd] = new TagProperties(TextUserDefinedEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDataBaseRowSelectStart] = new TagProperties(TextDataBaseRowSelectStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDataBaseRowSelectEnd] = new TagProperties(TextDataBaseRowSelectEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDataBaseNextStart] = new TagProperties(TextDataBaseNextStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextDataBaseNextEnd] = new TagProperties(TextDataBaseNextEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageVariableGetStart] = new TagProperties(TextPageVariableGetStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageVariableGetEnd] = new TagProperties(TextPageVariableGetEnd, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageVariableSetStart] = new TagProperties(TextPageVariableSetStart, TagType.InLineTag, true, true);
            TagProperties[(int)Tags.TextPageVariableSetEnd] = new TagProperties(TextPageVariableSetEnd, TagType.InLineTag, true, true);
            // Keyword, title, subject, user-defined and description metadata are StructureTag
            // entries with both flags true.
            TagProperties[(int)Tags.MetaKeyword] = new TagProperties(MetaKeyword, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.MetaKeywordEnd] = new TagProperties(MetaKeywordEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcTitle] = new TagProperties(DcTitle, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcTitleEnd] = new TagProperties(DcTitleEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcSubject] = new TagProperties(DcSubject, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcSubjectEnd] = new TagProperties(DcSubjectEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.MetaUserDefined] = new TagProperties(MetaUserDefined, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.MetaUserDefinedEnd] = new TagProperties(MetaUserDefinedEnd, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcDescription] = new TagProperties(DcDescription, TagType.StructureTag, true, true);
            TagProperties[(int)Tags.DcDescriptionEnd] = new TagProperties(DcDescriptionEnd, TagType.StructureTag, true, true);
        }
    }
}
