/*
 * Maps each parsed control type to the handler that renders it into HTML. Seventeen types have
 * their own handlers, and every other value, such as Unknown, falls through to the handler for
 * unsupported controls, so a caller always gets a handler. A new handler instance is created on
 * each call, so no handler state is shared between controls or between conversions.
 */
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Resx.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm.Handlers;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm
{
    internal static class HandlersConfiguration
    {
        /// <summary>
        /// The converter calls this once for each form-tree node and then calls Handle on the
        /// returned object, passing the node and a shared context.
        /// </summary>
        public static IControlHandler GetHandlerForControl(ControlTypes controlType)
        {
            switch (controlType)
            {
                case ControlTypes.Form:
                    return new FormControlHandler();
                case ControlTypes.UserControl:
                    return new UserControlHandler();
                case ControlTypes.Label:
                    return new LabelControlHandler();
                case ControlTypes.LinkLabel:
                    return new LinkLabelControlHandler();
                case ControlTypes.TextBox:
                    return new TextBoxControlHandler();
                case ControlTypes.MaskedTextBox:
                    return new MaskedTextBoxControlHandler();
                case ControlTypes.ComboBox:
                    return new ComboBoxControlHandler();
                case ControlTypes.Button:
                    return new ButtonControlHandler();
                case ControlTypes.ListView:
                    return new ListViewControlHandler();
                case ControlTypes.TableLayoutPanel:
                    return new TableLayoutControlHandler();
                case ControlTypes.RadioButton:
                    return new RadioButtonControlHandler();
                case ControlTypes.CheckBox:
                    return new CheckBoxControlHandler();
                case ControlTypes.CheckedListBox:
                    return new CheckedListBoxControlHandler();
                case ControlTypes.GroupBox:
                    return new GroupBoxControlHandler();
                case ControlTypes.Panel:
                    return new PanelControlHandler();
                case ControlTypes.Tab:
                    return new TabControlHandler();
                case ControlTypes.NumericUpDown:
                    return new NumericUpDownControlHandler();
                // An enum value with no case here is routed to this fallback rather than raising
                // an error.
                default:
                    return new UnsupportedControlHandler();
            }
        }
    }
}
