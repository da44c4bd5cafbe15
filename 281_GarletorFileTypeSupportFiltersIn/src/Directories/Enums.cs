/*
 * Both enumerations number their members with consecutive integers from 0 in declaration order, so
 * FileInfoTabs ends with DICOM at 7 and FilterTagsEnum ends with DataMerge at 34. Inserting or
 * reordering members shifts the number of every later member.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
    public enum FileInfoTabs
    {
        Description = 0,
        IPTC,
        VideoData,
        AudioData,
        MobileSWF,
        Categories,
        Origin,
        DICOM
    }
    public enum FilterTagsEnum
    {
        /// <summary>
        /// None is 0, so it is the value of default(FilterTagsEnum) and of an unassigned field of
        /// this type; FileInfoTabs likewise defaults to Description.
        /// </summary>
        None = 0,
        Unknown,
        ParagraphStartClosed,
        ParagraphEnd,
        FormattingStart,
        FormattingEnd,
        StoryStart,
        BreakClosed,
        NoteStart,
        FootnoteStart,
        TableStart,
        CellStart,
        RefStart,
        Ace,
        ObjectStart,
        CharStart,
        SymbolStart,
        Bookmark,
        Hyperlink,
        XR,
        VariableReference,
        IndexEntryStart,
        IndexTopicStart,
        IndexTopicEnd,
        SortOrderStart,
        SortOrderEnd,
        ConditionStart,
        ConditionEnd,
        HiddenText,
        SpecialTagStart,
        SpecialTagEnd,
        SpecialTagInlineStart,
        SpecialTagInlineEnd,
        GroupStart,
        DataMerge
    }
}
