/*
 * Internal enum of three directions; DefaultDirection, listed last, has underlying value 2.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    enum TextDirection
    {
        RightToLeftDirection,
        LeftToRightDirection,
        DefaultDirection
    }
}
