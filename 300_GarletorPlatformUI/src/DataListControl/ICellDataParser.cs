using System;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// A null return means parsing failed, so a value that legitimately parses to null cannot be
    /// told apart from a failure. Callers treat null as rejected input.
    /// </summary>
    public interface ICellDataParser
    {
        /// <summary>
        /// Transforms user input into its native value. Its intended use is to convert an input string into its native original data type.
        /// </summary>
        /// <param name="requestedType">The type to convert the text into</param>
        /// <param name="text">The text to be converted</param>
        /// <returns>Returns null if text cannot be parsed into the requested Type.</returns>
        object ParseInput(Type requestedType, string text);
    }
}
