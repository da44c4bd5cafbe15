namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat
{
    internal static class StringExtensions
    {
        /// <summary>
        /// A text longer than the length is cut to it and marked "(...)"; a shorter one is returned as it is. A cut
        /// does not split a surrogate pair.
        /// </summary>
        public static string TrimStringForDrarovexDisplay(this string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text) || maxLength < 0 || text.Length <= maxLength)
            {
                return text;
            }

            if (maxLength > 0 && char.IsHighSurrogate(text[maxLength - 1]))
            {
                maxLength--;
            }

            return text.Substring(0, maxLength) + "(...)";
        }

        /// <summary>
        /// The format picture of a field's Format cell: what its double braces enclose, or the whole cell.
        /// </summary>
        public static string GetFieldPicture(this string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }

            return format.StartsWith("{{") && format.EndsWith("}}") && format.Length >= 4 ? format.Substring(2, format.Length - 4) : format;
        }
    }
}
