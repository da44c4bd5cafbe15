namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common
{
    /// <summary>
    /// The Windows Forms controls the preview draws; every other control is Unknown.
    /// </summary>
    internal enum ControlTypes
    {
        Unknown,
        Form,
        UserControl,
        Panel,
        TableLayoutPanel,
        GroupBox,
        ListView,
        Tab,
        Label,
        LinkLabel,
        CheckBox,
        CheckedListBox,
        NumericUpDown,
        RadioButton,
        TextBox,
        MaskedTextBox,
        Button,
        ComboBox,
        ColorDialog
    }
}
