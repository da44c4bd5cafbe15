/*
 * Maps fully qualified Windows Forms type names to ControlTypes values through a read-only
 * dictionary built once, when the type is first used.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common
{
    internal static class ControlTypesHelpers
    {
        /// <summary>
        /// Keys must match exactly and case-sensitively, so a name that still carries its assembly
        /// suffix, or any type not listed, finds nothing. TabControl maps to ControlTypes.Tab, the
        /// only entry whose enum name differs from the type's short name.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, ControlTypes> NameToEnumMapping = new Dictionary<string, ControlTypes>
        {
            ["System.Windows.Forms.Form"] = ControlTypes.Form,
            ["System.Windows.Forms.UserControl"] = ControlTypes.UserControl,
            ["System.Windows.Forms.Panel"] = ControlTypes.Panel,
            ["System.Windows.Forms.TableLayoutPanel"] = ControlTypes.TableLayoutPanel,
            ["System.Windows.Forms.GroupBox"] = ControlTypes.GroupBox,
            ["System.Windows.Forms.ListView"] = ControlTypes.ListView,
            ["System.Windows.Forms.TabControl"] = ControlTypes.Tab,
            ["System.Windows.Forms.Label"] = ControlTypes.Label,
            ["System.Windows.Forms.LinkLabel"] = ControlTypes.LinkLabel,
            ["System.Windows.Forms.CheckBox"] = ControlTypes.CheckBox,
            ["System.Windows.Forms.CheckedListBox"] = ControlTypes.CheckedListBox,
            ["System.Windows.Forms.NumericUpDown"] = ControlTypes.NumericUpDown,
            ["System.Windows.Forms.RadioButton"] = ControlTypes.RadioButton,
            ["System.Windows.Forms.TextBox"] = ControlTypes.TextBox,
            ["System.Windows.Forms.MaskedTextBox"] = ControlTypes.MaskedTextBox,
            ["System.Windows.Forms.Button"] = ControlTypes.Button,
            ["System.Windows.Forms.ComboBox"] = ControlTypes.ComboBox,
            ["System.Windows.Forms.ColorDialog"] = ControlTypes.ColorDialog
        };
    }
}
