/*
 * Five positions at which an illustration can be aligned, including center.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    public enum IllustrationAlignment
    {
        Left,
        Right,
        Top,
        Bottom,
        Center
    }
}
