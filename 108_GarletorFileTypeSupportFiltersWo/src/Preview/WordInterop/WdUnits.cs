/*
 * Sixteen unit kinds numbered 0 to 15 in alphabetical order, and a default-initialized value is
 * wdCell. Casting an integer outside 0 to 15 succeeds but matches no member.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdUnits
    {
        wdCell = 0,
        wdCharacter = 1,
        wdCharacterFormatting = 2,
        wdColumn = 3,
        wdItem = 4,
        wdLine = 5,
        wdParagraph = 6,
        wdParagraphFormatting = 7,
        wdRow = 8,
        wdScreen = 9,
        wdSection = 10,
        wdSentence = 11,
        wdStory = 12,
        wdTable = 13,
        wdWindow = 14,
        wdWord = 15
    }
}
