using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
    /// <summary>
    /// What the parser knows of the workbook it reads: its settings, its shared strings and the sheet it is in.
    /// </summary>
    internal interface IParserContext
    {
        CommonSettings Settings { get; set; }

        /// <summary>
        /// The relationship id of the sheet being read, until its first paragraph unit takes it.
        /// </summary>
        string PendingSheetId { get; set; }

        void StoreStringItems(IList<StringItem> stringItems);

        /// <summary>
        /// The shared string a cell's value (its index in the shared string table) names.
        /// </summary>
        StringItem GetStringItem(string index);
    }
}
