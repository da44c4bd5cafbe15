namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
    /// This class implements the <see cref="ICellDataFormatter"/> interface, and allows each
    /// boolean value, to which the cell data are bound, to be formatted into a string
    /// displaying the properly within a data cell in a <see cref="DataList"/>
	/// </summary>
	public class BooleanCellDataFormatter : ICellDataFormatter
	{
        private string _trueString;
        private string _falseString;

        #region Constructors
        /// <summary>
        /// Constructor, default values are the localized "yes" and "no" strings.
        /// </summary>
        public BooleanCellDataFormatter()
            : this(StringResources.BooleanCellDataFormatter_Yes, StringResources.BooleanCellDataFormatter_No)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="trueString">String returned from the <see cref="FormatData"/> method when the bound cell data is true.</param>
        /// <param name="falseString">String returned from the <see cref="FormatData"/> method when the bound cell data is false.</param>
        public BooleanCellDataFormatter(string trueString, string falseString)
		{
            _trueString = trueString;
            _falseString = falseString;
        }
        #endregion

        #region ICellDataFormatter method

        /// <summary>
        /// This method will formatted the supplied boolean value into a string displaying the properly within a data cell in a <see cref="DataList"/>.
        /// </summary>
        /// <param name="data">A <see cref="System.object"/>. Supplied CLI object, e.g. <see cref="System.Boolean"/> or <see cref="System.DBNull"/> value</param>
        /// <returns>A <see cref="System.string"/>.  String is returned as showing in below table.</returns>
        ///
        /// <table width="100%" border="1">
        ///     <tr>
        ///     <td height="5%" align="center" valign="middle">
        ///         <strong>Supplied object</strong></td>
        ///     <td align="center" valign="middle">
        ///         <strong>Returned string</strong></td>
        ///     </tr>
        ///     <tr>
        ///     <td height="5%" align="center" valign="middle">
        ///         DBNull.Value</td>
        ///     <td align="center" valign="middle">
        ///         string.Empty</td>
        ///     </tr>
        ///     <tr>
        ///     <td height="5%" align="center" valign="middle">
        ///         True</td>
        ///     <td align="center" valign="middle">
        ///         _trueString</td>
        ///     </tr>
        ///      <tr>
        ///      <td height="5%" align="center" valign="middle">
        ///         False</td>
        ///     <td align="center" valign="middle">
        ///         _falseString</td>
        ///     </tr>
        /// </table>
        ///
        public string FormatData(object data)
        {
            // DBNull is checked first because Convert.ToBoolean throws on it. Values that are not
            // convertible to bool throw as well.
            if (data == System.DBNull.Value)
            {
                return string.Empty;
            }

            // Any value that converts to true, such as a non-zero number or the string "True",
            // gives _trueString.
            if (System.Convert.ToBoolean(data))
            {
                return _trueString;
            }

            return _falseString;
        }
        #endregion
    }
}
