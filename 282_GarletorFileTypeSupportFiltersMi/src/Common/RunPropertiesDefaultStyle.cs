/*
 * Holds a default run formatting group and whether its hidden element is true.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
    internal class RunPropertiesDefaultStyle
    {
        public IFormattingGroup Formatting { get; set; }

        public bool HiddenElementIsTrue { get; set; }
    }
}
