/*
 * Gathers the names used for Word content controls. It covers the w:sdt element, its content and
 * properties children, and the property elements that identify the type, such as date, checkbox,
 * combo box and drop-down list. It also has the attribute names for the contentcontrol tag, the
 * lock values, and the string keys for metadata.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class ContentControlConstants
    {
        /// <summary>
        /// Element names for a content control, its content and its property block.
        /// </summary>
        public const string StructuredDocumentTag = "w:sdt";
        public const string StructuredDocumentTagContent = "w:sdtContent";
        public const string StructuredDocumentTagProperties = "w:sdtPr";

        public const string PictureStructuredDocumentTag = "w:picture";

        public const string Title = "w:alias";
        public const string Tag = "w:tag";
        /// <summary>
        /// The name of the tag used for content controls; the type, title, tag and locked
        /// attributes below belong to it.
        /// </summary>
        public const string DrarovexTagName = "contentcontrol";
        public const string TypeAttribute = "type";
        public const string TitleAttribute = "title";
        public const string TagAttribute = "tag";
        public const string LockedContentControl = "w:lock";
        /// <summary>
        /// Either w:lock value marks the control's content as locked; any other value does not.
        /// </summary>
        public static readonly string[] ContentLockedValues = { "contentLocked", "sdtContentLocked" };
        public const string LockedAttribute = "locked";
        public const string Date = "w:date";
        public const string ShowingPlaceholder = "w:showingPlcHdr";
        public const string Language = "w:lid";
        public const string Calendar = "w:calendar";
        public const string Gregorian = "gregorian";
        public const string DateFormat = "w:dateFormat";
        /// <summary>
        /// The checkbox state element is in the w14 namespace, unlike the other type elements.
        /// </summary>
        public const string CheckBox = "w14:checked";
        public const string ComboBox = "w:comboBox";
        public const string DropDownList = "w:dropDownList";

        /// <summary>
        /// Child element and attributes of a list entry in a combo box or drop-down list.
        /// </summary>
        public const string ListItem = "w:listItem";
        public const string DisplayText = "w:displayText";
        public const string Value = "w:value";
        /// <summary>
        /// String keys for metadata; their values must match wherever they are written and read
        /// back.
        /// </summary>
        public const string ListItemTypeKey = "ListItemType";
        public const string ListItemId = "ListItemId";
        public const string ContentControlParagraphKey = "ContentControlParagraph";

        public const string InnerXmlKey = "ContentControlInnerXml";
        public const string SdtContentOpeningXmlKey = "SdtContentOpeningXml";
        public const string ContentControlTitleKey = "ContentControlTitle";
        public const string TitleParagraphAttributeKey = "paragraph";
        public const string FullSdtContentInnerXmlKey = "FullSdtContentInnerXml";
        public const string LockedContentControlParagraphKey = "LockedContentControlParagraph";
        public const string ContentControlParagraphForPlaceholderKey = "ContentControlParagraphForPlaceholder";
        public const string LockedContentControlPlaceholderKey = "LockedContentControlPlaceholder";

        public const string IsSdtBlockKey = "IsSdtBlock";
        public const string ContentControlTypeKey = "Type";
        public const string ComboBoxContentControlKey = "ComboBoxContentControl";
        /// <summary>
        /// The argument goes in unchanged as text of one w:t element; for example, "22/11" becomes
        /// "&lt;w:t&gt;22/11&lt;/w:t&gt;".
        /// </summary>
        public const string ConvertedDateOuterXml = "<w:t>{0}</w:t>";
        public const string PlaceholderIdAssociatedToContentParagraphKey = "PlaceholderIdAssociatedToContentParagraph";
        public const string PlaceholderWithTranslatableContentKey = "PlaceholderWithTranslatableContent";
        public const string ParagraphForPlaceholderWithTranslatableContentKey = "ParagraphForPlaceholderWithTranslatableContent";

        /// <summary>
        /// Data binding element and its XPath and store item ID attributes.
        /// </summary>
        public const string DataBinding = "w:dataBinding";
        public const string XPathAttribute = "w:xpath";
        public const string StoreItemIdAttribute = "w:storeItemID";
    }
}
