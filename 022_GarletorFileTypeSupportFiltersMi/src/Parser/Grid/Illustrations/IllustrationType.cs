/*
 * Kinds of drawn objects a sheet can hold; because it comes first, TextBox is the enum's default
 * value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal enum IllustrationType
    {
        TextBox,
        Shape,
        Picture,
        Group,
        Chart,
        Diagram,
        Timeline,
        Slicer,
        FormControl
    }
}
