/*
 * Extension helpers that append a line to a text box's contents with CRLF separators, and run an
 * action over every element of a sequence.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.Ttxr.TeeTeeXit
{
    internal static class Extensions
    {
        internal static string LogMessage(this TextBox txt, string message)
        {
            txt.Text = AppendLine(txt.Text, message);
            return txt.Text;
        }
        internal static string AppendLine(this string text, string line)
        {
            // Null or empty text yields the line alone, so there is no leading blank line; "a"
            // plus "b" gives "a\r\nb".
            return string.IsNullOrEmpty(text) ? line : $"{text}\r\n{line}";
        }

        internal static IEnumerable<T> Each<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (T el in collection)
            {
                action(el);
            }
            return collection;
        }
    }
}
