/*
 * Two kinds of parser rule: XPath-based or Element-based.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.FileTypeCreator
{
    public enum ParserRuleType
    {
        XPath,
        Element
    }
}
