using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing
{
    /// <summary>Turns every run of whitespace (spaces, tabs, line breaks) in a text into one space.</summary>
    public class WhitespaceNormalizer
    {
        public WhitespaceNormalizer(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public void Normalize()
        {
            Text = Regex.Replace(Text, @"\s+", " ");
        }
    }
}
