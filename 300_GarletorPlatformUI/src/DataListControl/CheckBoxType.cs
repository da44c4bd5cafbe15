namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Members take implicit values 0 and 1, so an unset field means CheckBox.
    /// </summary>
    public enum CheckBoxType
    {
        CheckBox,
        RadioButton
    }
}
