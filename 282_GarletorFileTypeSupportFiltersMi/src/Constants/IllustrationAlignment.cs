/*
 * Five alignment values for placing an illustration: four edges and center.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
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
