/*
 * Three states for a cell's content; because it comes first, Translatable is the enum's default
 * value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal enum CellContentState
    {
        Translatable,
        CellLevelColorSkipped,
        OverallRunColorsSkipped
    }
}
