namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal interface IColumnIndexMapperService
    {
        /// <summary>
        /// The number of a column from its letters: "A" is 1, "AB" is 28.
        /// </summary>
        int ComputeIndexForColumn(string columnName);
    }
}
