/*
 * Color indexes with explicit values 0 to 18 in alphabetical order, and wdAuto is the zero
 * default. If these values go to an external API, the numbers are what count, so renumbering would
 * change their meaning.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdColorIndex
    {
        wdAuto = 0,
        wdBlack = 1,
        wdBlue = 2,
        wdBrightGreen = 3,
        wdByAuthor = 4,
        wdDarkBlue = 5,
        wdDarkRed = 6,
        wdDarkYellow = 7,
        wdGray25 = 8,
        wdGray50 = 9,
        wdGreen = 10,
        wdNoHighlight = 11,
        wdPink = 12,
        wdRed = 13,
        wdTeal = 14,
        wdTurquoise = 15,
        wdViolet = 16,
        wdWhite = 17,
        wdYellow = 18
    }
}
