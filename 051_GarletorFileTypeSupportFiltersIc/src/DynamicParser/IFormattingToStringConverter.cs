/*
 * Reverse contract: it writes a formatting group into a StringBuilder tag using the styles
 * manager, and it exposes formatting names to remove and an always-displayed formatting string.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    interface IFormattingToStringConverter
    {
        IEnumerable<string> FormattingToRemove { get; }

        string AlwaysDisplayFormatting { get; }

        void FormattingToString(IFormattingGroup formatting,
                       StringBuilder stringTag,
                       StylesManager styleManager);
    }
}
