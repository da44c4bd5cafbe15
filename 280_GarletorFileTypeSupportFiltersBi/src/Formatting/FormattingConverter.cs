/*
 * Declares a delegate that maps an Open XML formatting element to a formatting item description.
 */
using DocumentFormat.OpenXml;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    internal delegate FormattingItemDescription FormattingConverter(OpenXmlElement formattingElement);
}
