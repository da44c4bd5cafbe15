/*
 * Holds one parser's state: the settings (empty defaults until set), the id of the sheet being
 * read, and the shared string list. StoreStringItems replaces that list as a whole.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
    internal class ParserContext : IParserContext
    {
        private IList<StringItem> _stringItems = new List<StringItem>();

        public CommonSettings Settings { get; set; } = new CommonSettings();

        public string PendingSheetId { get; set; }

        public void StoreStringItems(IList<StringItem> stringItems)
        {
            _stringItems = stringItems;
        }

        public StringItem GetStringItem(string index)
        {
            // The index is parsed as an invariant integer, so "3" gives the fourth item. A
            // non-number throws FormatException. An index past the end throws, as does any index
            // before StoreStringItems.
            return _stringItems[int.Parse(index, NumberStyles.Integer, CultureInfo.InvariantCulture)];
        }
    }
}
