using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.Utilities.TWindow.Styles
{
    /// <summary>
    ///     Near-empty partial class for Styles.xaml
    ///     Generates TextBox that possess event handler that prohibits user to insert/type in anything but Int values.
    /// </summary>
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
        }

        /// <summary>
        ///     Event handler for preview text.
        /// </summary>
        /// <param name="sender">Textbox</param>
        /// <param name="e">arguments passed in by WPF.</param>
        private void IntegerBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects the input unless it is a single current-culture number symbol or is made
            // only of digits.
            if (!AreAllValidNumericChars(e.Text))
            {
                e.Handled = true;
                return;
            }

            int value;
            // Checks the text as if the new input were appended at the end, whatever the caret
            // position.
            var testString = (e.OriginalSource as TextBox).Text + e.Text;

            // The whole result must parse as an Int32, so a symbol accepted above is still refused
            // here unless it parses. For example, '.' typed after "1" is refused, and so is 0
            // typed after 2147483647.
            if (!int.TryParse(testString, out value))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        ///     Determines whether string is valid.
        /// </summary>
        /// <param name="str">string.</param>
        /// <returns>Boolean value.</returns>
        private bool AreAllValidNumericChars(string str)
        {
            var ret = true;

            // A lone culture symbol passes here and is left to the parse check in the handler.
            if (str ==
                NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator |
                str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator |
                str == NumberFormatInfo.CurrentInfo.CurrencySymbol |
                str == NumberFormatInfo.CurrentInfo.NegativeSign |
                str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol |
                str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator |
                str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator |
                str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator |
                str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator |
                str == NumberFormatInfo.CurrentInfo.PercentSymbol |
                str == NumberFormatInfo.CurrentInfo.PerMilleSymbol |
                str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol |
                str == NumberFormatInfo.CurrentInfo.PositiveSign)
            {
                return ret;
            }

            // An empty string skips the loop and counts as valid.
            var length = str.Length;

            for (var i = 0; i < length; i++)
            {
                var c = str[i];
                // char.IsDigit also accepts decimal digits of other scripts.
                ret &= char.IsDigit(c);
            }

            return ret;
        }
    }
}
