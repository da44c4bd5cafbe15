namespace Garletor.FileTypeSupport.Filters.Excel.Common
{
    /// <summary>
    /// For all parts of formula, usually determined by their preceding character, could be operator, function name, string value, range name, etc
    /// </summary>
    public enum ExcelFormulaTokenSubtype
    {
        /// <summary>
        /// The numeric values are fixed on each member, so adding a member with a new number does
        /// not shift the existing ones.
        /// </summary>
        Nothing = 0,
        Start = 1,
        Stop = 2,
        Text = 3,
        Number = 4,
        Logical = 5,
        Error = 6,
        Range = 7,
        Math = 8,
        Concatenation = 9,
        Intersection = 10,
        Union = 11,
        /// <summary>
        /// Named table references in a formula, kept apart from plain Range so they can be handled
        /// on their own.
        /// </summary>
        TableName = 12
    }
}
