namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    /// <summary>
    /// The underline values of SpreadsheetML (the val of a u element), named as they are written; the reader
    /// names them so, the writer's mapper by their capitalised names.
    /// </summary>
    internal enum UnderlineStyle
    {
        none,
        single,
        @double,
        singleAccounting,
        doubleAccounting,
        None = none,
        Single = single
    }
}
