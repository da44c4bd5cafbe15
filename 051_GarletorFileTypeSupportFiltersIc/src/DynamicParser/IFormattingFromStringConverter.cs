/*
 * Contract for parsing a formatting string into a formatting group, with the styles manager and
 * item factory supplied per call, plus the attribute names to remove.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    interface IFormattingFromStringConverter
    {
        IEnumerable<string> AttributesToRemove { get; }

        void StringToFormatting(string formattingString,
                       IFormattingGroup formatting,
                       StylesManager styleManager,
                       IFormattingItemFactory formattingFactory);
    }
}
