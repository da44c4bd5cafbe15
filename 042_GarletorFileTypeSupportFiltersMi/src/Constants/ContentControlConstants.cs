/*
 * Collects the strings used when parsing Word content controls: WordprocessingML element and
 * attribute names found inside w:sdt and its w:sdtPr properties, unprefixed tag and attribute
 * names, string keys under which parsed state is stored, and XML templates for rewritten text.
 * Values with a w: or w14: prefix are qualified names as they appear in the markup, while the
 * unprefixed ones are plain names or keys, so the two groups are not interchangeable.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class ContentControlConstants
    {
        public const string StructuredDocumentTag = "w:sdt";
        public const string StructuredDocumentTagContent = "w:sdtContent";
        public const string StructuredDocumentTagProperties = "w:sdtPr";
        public const string PictureStructuredDocumentTag = "w:picture";
        public const string PlainTextStructuredDocumentTag = "w:text";
        public const string Title = "w:alias";
        public const string Tag = "w:tag";
        /// <summary>
        /// These two values and the four attribute names below are unprefixed, unlike the w:
        /// element names above.
        /// </summary>
        public const string DrarovexTagName = "contentcontrol";
        public const string EmptyDrarovexTagName = "emptyContentControl";
        public const string TypeAttribute = "type";
        public const string TitleAttribute = "title";
        public const string TagAttribute = "tag";
        public const string LockedContentControl = "w:lock";
        public const string LockedAttribute = "locked";
        public const string Date = "w:date";
        public const string ShowingPlaceholder = "w:showingPlcHdr";
        public const string Language = "w:lid";
        public const string Calendar = "w:calendar";
        public const string DateFormat = "w:dateFormat";
        /// <summary>
        /// CheckBox uses the w14 prefix of the Word 2010 extension namespace rather than w:, so a
        /// lookup built with w: would not match it.
        /// </summary>
        public const string CheckBox = "w14:checked";
        public const string ComboBox = "w:comboBox";
        public const string DropDownList = "w:dropDownList";
        public const string ListItem = "w:listItem";
        public const string DisplayText = "w:displayText";
        public const string Value = "w:value";
        /// <summary>
        /// From here the values are plain keys, not markup names; several do not match their member
        /// names (ContentControlTypeKey is just "Type"), so code has to go through these constants
        /// rather than retyped strings.
        /// </summary>
        public const string ListItemTypeKey = "ListItemType";
        public const string ListItemId = "ListItemId";
        public const string ContentControlParagraphKey = "ContentControlParagraph";
        public const string InnerXmlKey = "ContentControlInnerXml";
        public const string ContentControlTitleKey = "ContentControlTitle";
        public const string TitleParagraphAttributeKey = "paragraph";
        public const string FullSdtContentInnerXmlKey = "FullSdtContentInnerXml";
        public const string LockedContentControlParagraphKey = "LockedContentControlParagraph";
        public const string ContentControlParagraphForPlaceholderKey = "ContentControlParagraphForPlaceholder";
        public const string LockedContentControlPlaceholderKey = "LockedContentControlPlaceholder";
        public const string IsSdtBlockKey = "IsSdtBlock";
        public const string IsInsideFieldSdtBlockKey = "IsInsideFieldSdtBlock";
        public const string IsInsideFieldWithTableSdtBlockKey = "IsInsideFieldWithTableSdtBlockKey";
        public const string ContentControlTypeKey = "Type";
        public const string IsPlainTextKey = "IsPlainText";
        public const string ComboBoxContentControlKey = "ComboBoxContentControl";
        public const string ListItemAndControlContentKey = "SelectedListItemAndContentControlContentMetadata";
        /// <summary>
        /// Composite-format templates filled by string.Format with one argument, e.g.
        /// string.Format(ConvertedDateOuterXml, "abc") gives &lt;w:t&gt;abc&lt;/w:t&gt;; the
        /// deleted variant wraps the text in w:delText, the element WordprocessingML uses for text
        /// inside a tracked deletion.
        /// </summary>
        public const string ConvertedDateOuterXml = "<w:t>{0}</w:t>";
        public const string DeletedConvertedDateOuterXml = "<w:delText>{0}</w:delText>";
        public const string PlaceholderIdAssociatedToContentParagraphKey = "PlaceholderIdAssociatedToContentParagraph";
        public const string PlaceholderWithTranslatableContentKey = "PlaceholderWithTranslatableContent";
        public const string ParagraphForPlaceholderWithTranslatableContentKey = "ParagraphForPlaceholderWithTranslatableContent";
        public const string TagContentRevisionMarkersCollectionKey = "RevisionMarkers";
        public const string DeletedContentControlParagraphKey = "DeletedContentControlParagraph";
        public const string TableCellProperties = "TableCellProperties";
        public const string ShowDefaultTextContentControlKey = "ShowDefaultTextContentControl";
        public const string LinkedDefaultTextParagraphIdKey = "LinkedDefaultTextParagaphId";
        public const string DefaultTextParagraphKey = "DefaultTextParagraph";
        /// <summary>
        /// The w:dataBinding element and its three attributes bind a control to an XPath in a
        /// custom XML part identified by its store item id, with prefix mappings for the namespaces
        /// used in that XPath.
        /// </summary>
        public const string DataBinding = "w:dataBinding";
        public const string XPathAttribute = "w:xpath";
        public const string StoreItemIdAttribute = "w:storeItemID";
        public const string PrefixMappings = "w:prefixMappings";

        /// <summary>
        /// Namespace URIs of the package core-properties part and the Office extended-properties
        /// part.
        /// </summary>
        public const string CorePropertiesNamespace 
            = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";

        public const string ExtendedPropertiesNamespace 
            = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";

        /// <summary>
        /// The two w:lock values under which a control's content may not be edited;
        /// sdtContentLocked additionally forbids deleting the control itself.
        /// </summary>
        public static readonly string[] ContentLockedValues = {"contentLocked", "sdtContentLocked"};
    }
}
