using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    /// <summary>
    /// Renames the columns a formula refers to through structured references (Table1[Column],
    /// [@Column], Table1[[#Headers],[Column]]): each column name in brackets that is the original
    /// name of a translated column (compared as Excel does, ignoring case) takes the new name.
    /// In these names an apostrophe escapes the next character.
    /// </summary>
    internal class TableColumnReferencesUpdater
    {
        private static readonly Regex ColumnNamePattern = new Regex(@"\[(@?)((?:'.|[^\[\]'])+)\]", RegexOptions.Compiled);

        public string UpdateColumnReferencesInFormula(string formula, IEnumerable<TranslatedColumn> translatedColumns)
        {
            var columns = translatedColumns.ToList();
            if (string.IsNullOrEmpty(formula) || columns.Count == 0 || formula.IndexOf('[') < 0)
            {
                return formula;
            }

            return ColumnNamePattern.Replace(formula, match =>
            {
                var columnName = Unescape(match.Groups[2].Value);
                if (columnName.StartsWith("#", StringComparison.Ordinal))
                {
                    return match.Value;
                }

                var translatedColumn = columns.FirstOrDefault(column => string.Equals(column.OriginalName, columnName, StringComparison.OrdinalIgnoreCase));
                return translatedColumn == null
                    ? match.Value
                    : "[" + match.Groups[1].Value + Escape(translatedColumn.TranslatedName) + "]";
            });
        }

        private static string Unescape(string name)
        {
            return Regex.Replace(name, "'(.)", "$1");
        }

        private static string Escape(string name)
        {
            return Regex.Replace(name, @"(['\[\]#@])", "'$1");
        }
    }
}
