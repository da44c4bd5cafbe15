/*
 * Lists the tag kinds the Icml code tells apart. Most come as Start/End pairs, with single markers
 * such as Break, Color, TableRow and ACE.
 */
namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    enum IcmlTags
    {
        /// <summary>
        /// None is 0, so an IcmlTags field left at its default value reads as None.
        /// </summary>
        None,
        Break,
        ContentStart,
        ContentEnd,
        TableStart,
        TableEnd,
        ParagraphStyleRangeStart,
        ParagraphStyleRangeEnd,
        CharacterStyleRangeStart,
        CharacterStyleRangeEnd,
        CellStart,
        CellEnd,
        CdataStart,
        StoryStart,
        StoryEnd,
        FootnoteStart,
        FootnoteEnd,
        FootnoteShortTag,

        /// <summary>
        /// The values are implicit, counting up from None as 0 to Unknown as 63. Inserting a member
        /// here shifts every later number, which changes the meaning of any stored or cast numeric
        /// value.
        /// </summary>
        ParagraphStyleStart,
        ParagraphStyleEnd,
        CharacterStyleStart,
        CharacterStyleEnd,
        PropertiesStart,
        PropertiesEnd,
        FontFamilyStart,
        FontFamilyEnd,
        Color,
        AppliedFontStart,
        AppliedFontEnd,
        TableRow,
        TableColumn,
        NoteStart,
        NoteEnd,
        HyperlinkTextSourceStart,
        HyperlinkTextSourceEnd,
        HyperlinkUrlDestination,
        HyperlinkTextDestination,
        HyperlinkStart,
        HyperlinkEnd,
        MetadataStart,
        MetadataEnd,
        ChangeStart,
        ChangeEnd,
        ParagraphDestination,
        CrossReferenceSourceStart,
        CrossReferenceSourceEnd,
        CrossReferenceFormatStart,
        CrossReferenceFormatEnd,
        BuildingBlock,
        BuildingBlocksStart,
        BuildingBlocksEnd,
        HiddenTextStart,
        HiddenTextEnd,
        TextVariableInstanceStart,
        ACE,
        XmlElementStart,
        XmlElementEnd,
        FootnoteOptionStart,
        FootnoteOptionEnd,
        OpenTypeFeaturesStart,
        OpenTypeFeaturesEnd,
        ListItemStart,
        ListItemEnd,

        /// <summary>
        /// Unknown is the last member, with the value 63.
        /// </summary>
        Unknown
    }
}
