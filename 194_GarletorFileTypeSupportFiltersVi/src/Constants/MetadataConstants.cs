/*
 * Metadata keys and values for storing the identity and role of content: master, page and shape
 * ids, property and field ids, hyperlink parts, header and footer positions, document properties
 * and hard line breaks around paragraphs.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Constants
{
    internal static class MetadataConstants
    {
        public const string MasterIdMetadataKey = "MasterId";
        public const string MasterIdForNameMetadataKey = "MasterIdForName";
        public const string PageIdMetadataKey = "PageId";
        public const string PageIdForNameMetadataKey = "PageIdForName";
        public const string ShapeIdMetadataKey = "ShapeId";

        /// <summary>
        /// The stored key text is "ParentsShapesIds", which differs from the constant name, so any
        /// code that matches the raw string must use that exact text.
        /// </summary>
        public const string ParentShapesIdsMetadataKey = "ParentsShapesIds";
        public const string IsShapeTextParagraphUnitMetadataKey = "IsShapeTextParagraphUnit";
        public const string CharacterPropertiesIdMetadataKey = "CharacterPropertiesId";
        public const string ParagraphPropertiesIdMetadataKey = "ParagraphPropertiesId";
        public const string TabPropertiesIdMetadataKey = "TabPropertiesId";
        public const string FieldIdMetadataKey = "FieldId";

        /// <summary>
        /// The three values named Hyperlink...Value are grouped with this key and mark an address,
        /// a sub-address or a description.
        /// </summary>
        public const string HyperlinkPropertyNameMetadataKey = "HyperlinkProperty";
        public const string HyperlinkAddressMetadataValue = "HyperlinkAddress";
        public const string HyperlinkSubAddressMetadataValue = "HyperlinkSubAddress";
        public const string HyperlinkDescriptionMetadataValue = "HyperlinkDescription";
        public const string HyperlinkNameMetadataKey = "HyperlinkName";

        public const string AltTextTypeMetaKey = "AltTextType";

        /// <summary>
        /// Six position values go with this key: left, centre and right, each for both the header
        /// and the footer.
        /// </summary>
        public const string HeaderAndFooterTypeMetaKey = "HeaderAndFooterType";
        public const string HeaderLeftTypeMetaValue = "HeaderLeft";
        public const string HeaderCenterTypeMetaValue = "HeaderCenter";
        public const string HeaderRightTypeMetaValue = "HeaderRight";
        public const string FooterLeftTypeMetaValue = "FooterLeft";
        public const string FooterCenterTypeMetaValue = "FooterCenter";
        public const string FooterRightTypeMetaValue = "FooterRight";

        public const string ShapeScreenTipMetadataKey = "ShapeScreenTip";
        public const string CommentIdMetadatakey = "CommentId";

        public const string DocumentPropertyTypeMetaKey = "DocumentProperty";
        public const string DocPropertyTitleTypeMetaValue = "Title";
        public const string DocPropertySubjectTypeMetaValue = "Subject";
        public const string DocPropertyCreatorTypeMetaValue = "Creator";
        public const string DocPropertyManagerTypeMetaValue = "Manager";
        public const string DocPropertyCompanyTypeMetaValue = "Company";
        public const string DocPropertyCategoryTypeMetaValue = "Category";
        public const string DocPropertyKeywordsTypeMetaValue = "Keywords";
        /// <summary>
        /// The description value is the text "Comments", not "Description", so any match on stored
        /// values must use this string.
        /// </summary>
        public const string DocPropertyDescriptionTypeMetaValue = "Comments";
        public const string DocPropertyHyperlinkBaseTypeMetaValue = "HyperlinkBase";

        public const string HardLineBreakBeforeParagraphMetaKey = "HardLineBreakBeforeParagraph";
        public const string HardLineBreakAfterParagraphMetaKey = "HardLineBreakAfterParagraph";

        /// <summary>
        /// Joining ids 3, 7 and 12 with this separator gives "3,7,12".
        /// </summary>
        public const string CommaSeparator = ",";
    }
}
