/*
 * Declares a delegate that builds an Open XML element from a framework formatting item, the
 * opposite direction to FormattingConverter.
 */
using DocumentFormat.OpenXml;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    internal delegate OpenXmlElement UserFormattingConverter(IFormattingItem formattingItem);
}
