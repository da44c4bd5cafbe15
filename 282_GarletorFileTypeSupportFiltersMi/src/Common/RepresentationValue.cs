/*
 * Holds the content carried by a tag together with the text displayed for it. Both values are set
 * only by the constructor.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources.Docx;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
    internal class RepresentationValue
    {
        public RepresentationValue(string tagContent, string displayText)
        {
            TagContent = tagContent;
            DisplayText = displayText;
        }

        public string TagContent { get; private set; }

        public string DisplayText { get; private set; }
    }
}
