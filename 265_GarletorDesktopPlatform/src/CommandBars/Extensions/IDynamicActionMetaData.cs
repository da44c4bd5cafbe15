/*
 * Pairs a dynamic action's attribute with its default shortcut keys, which callers may replace.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    public interface IDynamicActionMetaData
    {
        DynamicActionAttribute DynamicActionAttribute { get; }
        Keys[] DefaultShortcuts { get; set; }
    }
}
