/*
 * Turns a nesting count from 0 to 4 into a run of that many brackets, and turns such a run back
 * into its count, with the converter parameter choosing the bracket side. Convert parses the count
 * and picks the matching string. ConvertBack accepts runs of either side, so the pair round-trips
 * for every count from 0 through 4.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.Utilities.TWindow.Converters
{
    [ValueConversion(typeof(CultureInfo), typeof(string))]
    public class IntToParenthsesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            int number;
            // Text that is not an int gives null at the end of this block. So does a count outside
            // 0 to 4, such as 5 or -1, because no branch matches it.
            if (int.TryParse(value.ToString(), out number))
            {
                // Only the exact parameter text "open" selects opening brackets, and any other
                // text falls to the closing branch. For example, 2 gives "((" with "open" and "))"
                // with anything else.
                if (parameter.ToString() == "open")
                {
                    if (number == 0)
                    {
                        return string.Empty;
                    }
                    if (number == 1)
                    {
                        return "(";
                    }
                    if (number == 2)
                    {
                        return "((";
                    }
                    if (number == 3)
                    {
                        return "(((";
                    }
                    if (number == 4)
                    {
                        return "((((";
                    }
                }
                else
                {
                    if (number == 0)
                    {
                        return string.Empty;
                    }
                    if (number == 1)
                    {
                        return ")";
                    }
                    if (number == 2)
                    {
                        return "))";
                    }
                    if (number == 3)
                    {
                        return ")))";
                    }
                    if (number == 4)
                    {
                        return "))))";
                    }
                }

                return null;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            string strval = value.ToString();

            // Both sides share each count, so "(((" and ")))" both map back to 3. Empty text maps
            // to 0, and any other text, such as "(()", maps to null.
            if (strval.Equals(string.Empty))
            {
                return 0;
            }
            if (strval.Equals("(") | strval.Equals(")"))
            {
                return 1;
            }
            if (strval.Equals("((") | strval.Equals("))"))
            {
                return 2;
            }
            if (strval.Equals("(((") | strval.Equals(")))"))
            {
                return 3;
            }
            if (strval.Equals("((((") | strval.Equals("))))"))
            {
                return 4;
            }
            return null;
        }
    }
}
