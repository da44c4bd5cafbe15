/*
 * Formats cell data as text, showing the configured string for null or DBNull.Value and the
 * value's own ToString result for anything else.
 */
namespace Garletor.MultiTerm.Desktop.Common
{
    using System;

    public class DBNullCellDataFormatter : ICellDataFormatter
    {
        private string _nullString;

        public DBNullCellDataFormatter(string nullString)
        {
            _nullString = nullString;
        }

        #region ICellDataFormatter Members

        public string FormatData(object data)
        {
            if (data == null || data == DBNull.Value)
            {
                return _nullString;
            }

            return data.ToString();
        }

        #endregion
    }
}
