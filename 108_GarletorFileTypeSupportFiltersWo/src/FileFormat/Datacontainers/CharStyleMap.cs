/*
 * Holds a style name, a combined-style flag, a file-format attribute name and its on and off
 * attribute values; nothing sets defaults or checks values, so unset strings stay null.
 */
namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.Datacontainers
{
    internal class CharStyleMap
    {
        public string StyleName { get; set; }

        public bool IsCombinedStyle { get; set; }

        public string FileFormatAttribName { get; set; }

        public string OnFileFormatDefaultAttribValue { get; set; }

        public string FileFormatSecondStyleAttribValue { get; set; }

        public string FileFormatCombinedStyleAttribValue { get; set; }

        public string OffFileFormatDefaultAttribValue { get; set; }

        public string OffFileFormatSecondStyleAttribValue { get; set; }
    }
}
