namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    /// <summary>
    /// The values of a run's vertAlign element, named as they are written.
    /// </summary>
    internal enum VerticalTextAlignment
    {
        baseline,
        superscript,
        subscript
    }
}
